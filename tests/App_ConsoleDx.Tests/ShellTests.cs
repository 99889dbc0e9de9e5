/*
 * Covers the shell around the pages: the layout loading the signed-in user and a menu filtered by
 * the user's permission codes, and a page refused to users without its permission. It also covers
 * the profile and change-password dialogs, the dashboard's viewer and designer modes, and the
 * claims factory that turns the codes the server grants into roles. Each test builds a context for
 * one seeded user id plus the codes it should hold; some take those codes from the server's own
 * database so client and server agree.
 */
using System.Security.Claims;
using App_ConsoleDx.Auth;
using App_ConsoleDx.Components;
using App_ConsoleDx.Features;
using App_ConsoleDx.Features.Dashboards;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class ShellTests
{
    /// <summary>
    /// Seeded user ids used to sign in as users other than the admin.
    /// </summary>
    private const string OrdinaryUserId = "1847d136-a24a-4c62-b749-10364321ca98";
    private const string AliceId = "9fdbfeed-651b-449a-8322-ba390f0d4566";

    [Fact]
    public void Layout_loads_the_signed_in_user_and_the_menu_from_the_server()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "101");
        var layout = ctx.RenderPage<Apps>();

        // The sidebar link appears only after the user and the menu have arrived from the server,
        // after which the user's first name is held in AppStateService.
        layout.WaitForAssertion(() => Assert.NotEmpty(layout.FindAll("#sidebar-div a[href$='users']")));
        Assert.Equal("Bob", ctx.Services.GetRequiredService<AppStateService>().User.FirstName);
        Assert.Contains("Roles", layout.Find("#sidebar-div").TextContent);
    }

    [Fact]
    public void Menu_holds_only_the_entries_whose_codes_the_user_holds()
    {
        using var ctx = new ConsoleTestContext(AliceId);
        var layout = ctx.RenderPage<Apps>();

        // Waits for a link this user may see, so the menu has loaded before checking which entries
        // are missing.
        layout.WaitForAssertion(() => Assert.NotEmpty(layout.FindAll("#sidebar-div a[href$='Reports']")));
        var menu = layout.Find("#sidebar-div").TextContent;
        // Alice holds Marketing (124) and Donations (100) only: no child of Marketing shows, so neither does the group.
        Assert.All(new[] { "Dashboard", "Apps", "Users", "Roles", "Store List", "Marketing", "Admin", "Surveys" }, e => Assert.DoesNotContain(e, menu));
    }

    [Fact]
    public void Apps_page_shows_to_a_holder_of_its_permission_and_refuses_others()
    {
        // Each user's codes are read from the server's database, so the page check uses exactly
        // what that user is granted.
        using var bob = new ConsoleTestContext(ConsoleTestContext.AdminId, new ConsoleServer.Db().PermissionCodes(ConsoleTestContext.AdminId).ToArray());
        var shown = bob.RenderPage<Apps>();
        shown.WaitForAssertion(() => Assert.NotEmpty(shown.FindAll("#sidebar-div a[href$='apps']")));
        Assert.Contains("Apps component", shown.Find("#contentDiv").TextContent);

        using var alice = new ConsoleTestContext(AliceId, new ConsoleServer.Db().PermissionCodes(AliceId).ToArray());
        var refused = alice.RenderPage<Apps>();
        // The second user lacks the page's permission and gets the not-authorized text in the
        // content area instead.
        refused.WaitForAssertion(() => Assert.Contains("not authorized", refused.Find("#contentDiv").TextContent));
    }

    [Fact]
    public async Task My_profile_refuses_an_email_another_user_has_then_saves_a_changed_name()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "101");
        var layout = ctx.RenderPage<Apps>();
        var profile = layout.WaitForComponent<MyProfile>();

        // The profile dialog is part of the layout and is opened through its component method.
        layout.Act(() => profile.Instance.OpenDlgProfile());
        // An email another seeded user already uses must be refused with a message.
        layout.Act(() => layout.Find("#profile-email").Change("test2@on.com"));
        layout.Act(() => layout.Button("Save").Click());
        layout.WaitForAssertion(() => Assert.Contains("Email address is already used by another user.", layout.Find(".msgbox-body").TextContent));

        // Restoring the user's own email lets the save go through. The dialog closing, with no
        // email input left, marks success.
        layout.Act(() => layout.Find("#profile-email").Change("BobSmith@email.com"));
        layout.Act(() => layout.Find("#profile-first-name").Change("Robert"));
        layout.Act(() => layout.Button("Save").Click());
        layout.WaitForAssertion(() => Assert.Empty(layout.FindAll("#profile-email")));
        // The profile repository must then report the new first name.
        Assert.Equal("Robert", (await ctx.Services.GetRequiredService<IUserProfileRepo>().GetUserProfileAsync()).FirstName);
    }

    [Fact]
    public void Change_password_refuses_a_wrong_old_password_then_changes_it()
    {
        using var ctx = new ConsoleTestContext(OrdinaryUserId);
        var layout = ctx.RenderPage<Apps>();
        var dialog = layout.WaitForComponent<ChangePwd>();

        layout.Act(() => dialog.Instance.OpenDlg());
        layout.Act(() => layout.Find("#pwd-old").Change("wrong"));
        layout.Act(() => layout.Find("#pwd-new").Change("NewPass#1"));
        layout.Act(() => layout.Button("Save").Click());
        // A wrong current password is refused and the dialog stays open.
        layout.WaitForAssertion(() => Assert.Contains("The current password is wrong.", layout.Find(".msgbox-body").TextContent));

        layout.Act(() => layout.Find("#pwd-old").Change("pass123"));
        layout.Act(() => layout.Button("Save").Click());
        // The dialog closes once the correct current password is given.
        layout.WaitForAssertion(() => Assert.Empty(layout.FindAll("#pwd-old")));
        // Reads the database from the server's own container and signs in with the new password; a
        // non-null result proves the change reached the server.
        var db = ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();
        Assert.NotNull(db.SignIn(db.FindUser(OrdinaryUserId)!.Email, "NewPass#1"));
    }

    [Fact]
    public void Dashboard_shows_the_viewer_and_refreshes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "101");
        var page = ctx.RenderPage<RealTimeSummary>();

        // With only code 101 the dashboard opens in viewer mode and offers no Edit button.
        page.WaitForAssertion(() => Assert.Contains("Viewer mode", page.Find(".dx-dashboard").TextContent));
        Assert.DoesNotContain(page.FindAll("#dashboard-content button"), b => b.TextContent == "Edit");
        page.Act(() => page.Button("Refresh").Click());
        // Refresh is handed on to the script.
        page.WaitForAssertion(() => ctx.JSInterop.VerifyInvoke("triggerDashboardRefresh"));
    }

    [Fact]
    public void Dashboard_switches_to_the_designer_for_the_edit_permission()
    {
        // The extra code 298 makes Edit available; it switches to designer mode, and the switch
        // button returns to viewer mode.
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "101", "298");
        var page = ctx.RenderPage<RealTimeSummary>();

        page.Act(() => page.Button("Edit").Click());
        page.WaitForAssertion(() => Assert.Contains("Designer mode", page.Find(".dx-dashboard").TextContent));
        page.Act(() => page.Button("Switch to viewer").Click());
        page.WaitForAssertion(() => Assert.Contains("Viewer mode", page.Find(".dx-dashboard").TextContent));
    }

    [Fact]
    public async Task Claims_factory_turns_the_tokens_permission_codes_into_roles()
    {
        using var ctx = new ConsoleTestContext(OrdinaryUserId);
        // The accessor hands out no token provider. The factory builds the user from the account's
        // sub claim and the codes the server holds for that id.
        var factory = new UserClaimsFactory(new TokenAccessor(), ctx.Services);
        var account = new RemoteUserAccount { AdditionalProperties = new Dictionary<string, object> { ["sub"] = OrdinaryUserId } };

        var user = await factory.CreateUserAsync(account, new RemoteAuthenticationUserOptions { AuthenticationType = "oidc" });

        // 119 is among this user's codes and 118 is not, so only the first becomes a role.
        Assert.True(user.IsInRole("119"));
        Assert.False(user.IsInRole("118"));
    }

    private sealed class TokenAccessor : IAccessTokenProviderAccessor
    {
        public IAccessTokenProvider TokenProvider => null!;
    }
}
