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
    public async Task My_profile_refuses_an_email_another_user_has_and_saves_a_phone()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "101");
        var layout = ctx.RenderPage<Apps>();
        var profile = layout.FindComponent<MyProfile>();

        await profile.InvokeAsync(() => profile.Instance.OpenDlgProfile());
        profile.Find("#profile-email").Change("test2@on.com");
        profile.FindAll("button").First(b => b.TextContent.Contains("Save")).Click();
        layout.WaitForAssertion(() => Assert.Contains("Email address is already used by another user.", layout.Find(".msgbox-body").TextContent));

        profile.Find("#profile-email").Change("BobSmith@email.com");
        profile.Find("#profile-phone").Change("5550100200");
        profile.FindAll("button").First(b => b.TextContent.Contains("Save")).Click();
        layout.WaitForAssertion(() => Assert.Empty(profile.FindAll("#profile-phone")));

        var saved = await ctx.Services.GetRequiredService<App_ConsoleDx.Repos.Abstract.IUserProfileRepo>().GetUserProfileAsync();
        Assert.Equal("5550100200", saved.PhoneNumber);
    }

    [Fact]
    public async Task Change_password_checks_the_old_password()
    {
        using var ctx = new ConsoleTestContext(OrdinaryUserId);
        var layout = ctx.RenderPage<Apps>();
        var dialog = layout.FindComponent<ChangePwd>();

        await dialog.InvokeAsync(() => dialog.Instance.OpenDlg());
        dialog.Find("#pwd-old").Change("wrong");
        dialog.Find("#pwd-new").Change("NewPass#1");
        dialog.FindAll("button").First(b => b.TextContent.Contains("Save")).Click();
        layout.WaitForAssertion(() => Assert.Contains("The current password is wrong.", layout.Find(".msgbox-body").TextContent));

        dialog.Find("#pwd-old").Change("pass123");
        dialog.FindAll("button").First(b => b.TextContent.Contains("Save")).Click();
        layout.WaitForAssertion(() => Assert.Empty(dialog.FindAll("#pwd-old")));
    }

    [Fact]
    public async Task Claims_factory_turns_the_tokens_permission_codes_into_roles()
    {
        var services = new ServiceCollection();
        services.AddSingleton<IAccessTokenProvider>(new ConsoleTestContext.TestTokenProvider(ServerHost.CreateAccessToken(OrdinaryUserId)));
        var factory = new UserClaimsFactory(new TokenAccessor(), services.BuildServiceProvider());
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
