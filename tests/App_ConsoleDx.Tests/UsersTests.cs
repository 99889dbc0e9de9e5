/*
 * Drives the Users page through its add, edit, store, status, invite and delete actions. Results
 * are checked in the repositories or in the in-process server's data. PageActions runs clicks and
 * changes on the renderer and retries until the target element exists, and Menu and Yes build on
 * it. Most tests open the page, wait for a known email and pick a row's menu item. They then poll
 * the repo inside WaitForAssertion, because each action completes after the UI call returns.
 */
using App_ConsoleDx.Features.MainLayout;
using App_ConsoleDx.Features.Users;
using App_ConsoleDx.Repos.Abstract;
using Lib_Common.Identity.Dto;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

/// <summary>
/// Extension helpers that drive the rendered main layout.
/// </summary>
static class PageActions
{
    /// <summary>
    /// Finds and triggers in one go on the renderer, so a re-render in between can't leave a stale handler; retried until the target is there.
    /// </summary>
    public static void Act(this IRenderedComponent<MainLayout> page, Action action) =>
        page.WaitForAssertion(() => page.InvokeAsync(action).Wait());

    /// <summary>The page's index-th button whose text is the given one.</summary>
    public static AngleSharp.Dom.IElement Button(this IRenderedComponent<MainLayout> page, string text, int index = 0) =>
        page.FindAll("button").Where(b => b.TextContent.Trim() == text).ElementAt(index);
}

public class UsersTests
{
    /// <summary>
    /// User id for a context with fewer permissions than the admin.
    /// </summary>
    const string JDoeId = "36c4b99d-8298-42f1-9c42-0662ec3d9697";

    /// <summary>
    /// Runs the async repo call on the thread pool and blocks for its result, so it can be used
    /// inside synchronous assertion lambdas.
    /// </summary>
    static List<UserDTO> Users(ConsoleTestContext ctx) => Task.Run(() => ctx.Services.GetRequiredService<IUserRepo>().GetUsersAsync()).Result;

    /// <summary>
    /// Waiting for an email in the markup ensures the user list has loaded before rows are
    /// searched.
    /// </summary>
    static IRenderedComponent<MainLayout> Open(ConsoleTestContext ctx, string email)
    {
        var page = ctx.RenderPage<Users>();
        page.WaitForAssertion(() => Assert.Contains(email, page.Markup));
        return page;
    }

    /// <summary>
    /// Uses two separate Act calls because the dropdown exists only after the row icon's click has
    /// been rendered.
    /// </summary>
    static void Menu(IRenderedComponent<MainLayout> page, string email, string item)
    {
        page.Act(() => page.FindAll("tr").First(r => r.TextContent.Contains(email)).QuerySelector(".icon-more-horiz")!.Click());
        page.Act(() => page.FindAll(".dropdown-item").First(b => b.TextContent.Contains(item)).Click());
    }

    /// <summary>
    /// Matches the text exactly, so only the Yes button inside the message box is clicked.
    /// </summary>
    static void Yes(IRenderedComponent<MainLayout> page) =>
        page.Act(() => page.FindAll(".msgbox button").First(b => b.TextContent == "Yes").Click());

    [Fact]
    public void Users_ListsTheBrandsUsers()
    {
        // Constructed with the admin user id and the roles string.
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = ctx.RenderPage<Users>();
        page.WaitForAssertion(() => Assert.Contains("BobSmith@email.com", page.Markup));
    }

    [Fact]
    public void Users_AddUser_RefusesAnEmptyEmailThenCreatesTheUserWithTwoRoles()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "BobSmith@email.com");
        page.Act(() => page.Find("#add-user-btn").Click());
        page.WaitForElement("#first-name-input").Change("Ann");
        page.Find("#last-name-input").Change("Lee");
        page.Find("#pos-perm-combobox").Change("0");
        // Checks the second and third role boxes; the last assert expects exactly these two roles.
        page.Act(() => page.FindAll("#role-listbox input")[1].Change(true));
        page.Act(() => page.FindAll("#role-listbox input")[2].Change(true));
        // Saving without an email must fail validation and leave the form open for the retry
        // below.
        page.Act(() => page.Find("#save-form-button").Click());
        page.WaitForAssertion(() => Assert.Contains("The Email field is required.", page.Markup));

        page.Find("#email-input").Change("ann.lee@mail.example");
        page.Act(() => page.Find("#save-form-button").Click());
        // A successful add leads straight to the new user's store dialog.
        page.WaitForAssertion(() => Assert.Contains("Stores of Ann Lee", page.Markup));
        Assert.Equal(2, Users(ctx).Single(u => u.Email == "ann.lee@mail.example").Roles.Count);
    }

    [Fact]
    public void Users_EditProfile_SavesTheChange()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "test2@on.com");
        Menu(page, "test2@on.com", "Edit Profile");
        page.WaitForElement("#last-name-input").Change("Lee");
        page.Find("#pos-perm-combobox").Change("1");
        page.Act(() => page.Find("#save-form-button").Click());
        // Retried until the repo returns the new last name.
        page.WaitForAssertion(() => Assert.Equal("Lee", Users(ctx).Single(u => u.Email == "test2@on.com").LastName));
    }

    [Fact]
    public void Users_EditProfile_IsReadOnlyForAUserWithFewerPermissions()
    {
        // Same page, but as the lesser user: Edit Profile must open a view with read-only fields
        // and no save button.
        using var ctx = new ConsoleTestContext(JDoeId, "118");
        var page = Open(ctx, "BobSmith@email.com");
        Menu(page, "BobSmith@email.com", "Edit Profile");
        page.WaitForAssertion(() => Assert.Contains("View User", page.Markup));
        Assert.True(page.Find("#first-name-input").HasAttribute("readonly"));
        Assert.Empty(page.FindAll("#save-form-button"));
    }

    [Fact]
    public void Users_EditProfile_StaysReadOnlyAfterAnAdd()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "BobSmith@email.com");
        page.Act(() => page.Find("#add-user-btn").Click());
        page.WaitForElement("#first-name-input");
        // Closes the add popup without saving. The following edit must not inherit the add form's
        // editable state.
        page.Act(() => page.Find(".dxbl-popup .btn-close").Click());
        page.WaitForAssertion(() => Assert.Empty(page.FindAll("#first-name-input")));

        Menu(page, "BobSmith@email.com", "Edit Profile");
        page.WaitForAssertion(() => Assert.Contains("View User", page.Markup));
        Assert.True(page.Find("#first-name-input").HasAttribute("readonly"));
    }

    [Fact]
    public void Users_AddRemoveStores_SavesTheCheckedStores()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "test2@on.com");
        Menu(page, "test2@on.com", "Add/Remove Stores");
        // Checks the first store in the list.
        page.Act(() => page.Find("#user-stores-listbox input").Change(true));
        page.Find("#user-stores-save-btn").Click();
        // A user model holding only the id is enough for the store lookup.
        var user = new App_ConsoleDx.Models.User { Id = Users(ctx).Single(u => u.Email == "test2@on.com").Id };
        // Retried until the saved store list holds exactly one entry.
        page.WaitForAssertion(() => Assert.Single(Task.Run(() => ctx.Services.GetRequiredService<IUserStoresRepo>().GetUserStoresAsync(user)).Result.Stores));
    }

    [Fact]
    public void Users_Suspend_ChangesTheStatusAfterYes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "test2@on.com");
        Menu(page, "test2@on.com", "Suspend");
        Yes(page);
        page.WaitForAssertion(() => Assert.Equal(UserStatus.Suspended, Users(ctx).First(u => u.Email == "test2@on.com").UserStatus));

        // Reaches the server's data directly to remove the user behind the page's back; its Lock
        // keeps this removal from overlapping other access to the list.
        var db = ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();
        lock (db.Lock) db.Users.RemoveAll(u => u.Email == "test2@on.com");
        // Opening the row menu now refers to a user that is gone, which must produce a not-found
        // message box.
        page.Act(() => page.FindAll("tr").First(r => r.TextContent.Contains("test2@on.com")).QuerySelector(".icon-more-horiz")!.Click());
        page.WaitForAssertion(() => Assert.Contains("The requested item was not found.", page.Find(".msgbox").TextContent));
    }

    [Fact]
    public void Users_Reactivate_ChangesTheStatusAfterYes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "jdoe@company.example");
        Menu(page, "jdoe@company.example", "Reactivate");
        Yes(page);
        // Reactivate must set the user's status to Active.
        page.WaitForAssertion(() => Assert.Equal(UserStatus.Active, Users(ctx).First(u => u.Email == "jdoe@company.example").UserStatus));
    }

    [Fact]
    public void Users_ResendInvite_TellsItWasSent()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var db = ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();
        // Added straight to the server data with the first brand, so it appears in the brand's
        // user list without going through the form.
        db.CreateUser(new UserDTO { UserName = "new@mail.example", Email = "new@mail.example", FirstName = "New", LastName = "One", Brand = db.Brands[0] });
        var page = Open(ctx, "new@mail.example");
        Menu(page, "new@mail.example", "Resend Invite");
        page.WaitForAssertion(() => Assert.Contains("The invitation was sent again.", page.Markup));
    }

    [Fact]
    public void Users_Delete_RemovesTheUserAfterYes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = Open(ctx, "test2@on.com");
        Menu(page, "test2@on.com", "Delete");
        Yes(page);
        // Retried until the repo no longer returns the user.
        page.WaitForAssertion(() => Assert.DoesNotContain(Users(ctx), u => u.Email == "test2@on.com"));
    }
}
