using System.Security.Claims;
using App_ConsoleDx.Auth;
using App_ConsoleDx.Components;
using App_ConsoleDx.Features;
using App_ConsoleDx.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class ShellTests
{
    private const string OrdinaryUserId = "1847d136-a24a-4c62-b749-10364321ca98";

    [Fact]
    public void Layout_loads_the_signed_in_user_and_the_menu_from_the_server()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "101");
        var layout = ctx.RenderPage<Apps>();

        layout.WaitForAssertion(() => Assert.NotEmpty(layout.FindAll("#sidebar-div a[href$='users']")));
        Assert.Equal("Bob", ctx.Services.GetRequiredService<AppStateService>().User.FirstName);
        Assert.Contains("Roles", layout.Find("#sidebar-div").TextContent);
    }

    [Fact]
    public async Task Claims_factory_turns_the_tokens_permission_codes_into_roles()
    {
        using var ctx = new ConsoleTestContext(OrdinaryUserId);
        var factory = new UserClaimsFactory(new TokenAccessor(), ctx.Services);
        var account = new RemoteUserAccount { AdditionalProperties = new Dictionary<string, object> { ["sub"] = OrdinaryUserId } };

        var user = await factory.CreateUserAsync(account, new RemoteAuthenticationUserOptions { AuthenticationType = "oidc" });

        Assert.True(user.IsInRole("119"));
        Assert.False(user.IsInRole("118"));
    }

    private sealed class TokenAccessor : IAccessTokenProviderAccessor
    {
        public IAccessTokenProvider TokenProvider => null!;
    }
}
