using App_ConsoleDx.Features.MainLayout;
using Bunit.TestDoubles;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace App_ConsoleDx.Tests;

/// <summary>
/// Renders the console's pages inside MainLayout with the services Program registers, the HTTP repos
/// talking to the stand-in server in-process, and bUnit's test authorization with the given role codes.
/// </summary>
public class ConsoleTestContext : BunitContext
{
    public const string AdminId = "35fcf856-7d3e-45a8-b26a-b88ea09437e7";

    /// <summary>
    /// This context's own stand-in server, so that what one test stores can't reach another.
    /// </summary>
    public WebApplicationFactory<ConsoleServer.Program> Server { get; } = new();

    public ConsoleTestContext(string userId = AdminId, params string[] roles)
    {
        DefaultWaitTimeout = TimeSpan.FromSeconds(10);
        JSInterop.Mode = JSRuntimeMode.Loose;
        var config = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string?>
        {
            ["ApiEndpoints:ConsoleApi"] = "http://localhost/console",
            ["ApiEndpoints:IdentityApi"] = "http://localhost/identity",
            ["ApiEndpoints:MomsApi"] = "http://localhost/moms",
            ["ImageUrl"] = "http://localhost/images/",
        }).Build();
        Services.AddSingleton<IConfiguration>(config);
        Services.AddSingleton(new HttpClient(Server.Server.CreateHandler()));
        Services.AddSingleton<IAccessTokenProvider>(new TestTokenProvider(Server.Services.GetRequiredService<ConsoleServer.TokenIssuer>().CreateAccessToken(userId)));
        Services.AddScoped<SignOutSessionStateManager>();
        Program.AddConsoleServices(Services, config);

        var auth = AddAuthorization();
        auth.SetAuthorized(userId);
        auth.SetRoles(roles);
    }

    /// <summary>
    /// Renders page T as the body of the main layout, as the router does, and waits for the layout to load the user.
    /// </summary>
    public IRenderedComponent<MainLayout> RenderPage<T>(params (string Name, object Value)[] parameters) where T : IComponent
    {
        var layout = Render<MainLayout>(p => p.Add(x => x.Body, (RenderFragment)(b =>
        {
            b.OpenComponent<T>(0);
            foreach (var (name, value) in parameters)
                b.AddAttribute(1, name, value);
            b.CloseComponent();
        })));
        layout.WaitForState(() => Services.GetRequiredService<App_ConsoleDx.Services.AppStateService>().MainLayout != null, TimeSpan.FromSeconds(10));
        return layout;
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        if (disposing) Server.Dispose();
    }

    private sealed class TestTokenProvider(string token) : IAccessTokenProvider
    {
        public ValueTask<AccessTokenResult> RequestAccessToken() => RequestAccessToken(new AccessTokenRequestOptions());

        public ValueTask<AccessTokenResult> RequestAccessToken(AccessTokenRequestOptions options) =>
            ValueTask.FromResult(new AccessTokenResult(AccessTokenResultStatus.Success,
                new AccessToken { Value = token, Expires = DateTimeOffset.Now.AddHours(1) }, null, null));
    }
}
