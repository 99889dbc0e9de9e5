using App_ConsoleDx.Features.Users;
using App_ConsoleDx.Repos.Abstract;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class UsersTests
{
    [Fact]
    public void Users_ListsTheBrandsUsers()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = ctx.RenderPage<Users>();
        page.WaitForAssertion(() => Assert.Contains("BobSmith@email.com", page.Markup));
    }

    [Fact]
    public void Users_AddUser_RefusesAnEmptyEmailThenCreatesTheUser()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = ctx.RenderPage<Users>();
        page.WaitForAssertion(() => Assert.Contains("BobSmith@email.com", page.Markup));
        page.Find("#add-user-btn").Click();
        page.WaitForElement("#first-name-input").Change("Ann");
        page.Find("#last-name-input").Change("Lee");
        page.Find("#pos-perm-combobox").Change("0");
        page.FindAll("#role-listbox input")[0].Change(true);
        page.Find("#save-form-button").Click();
        page.WaitForAssertion(() => Assert.Contains("The Email field is required.", page.Markup));

        page.Find("#email-input").Change("ann.lee@mail.example");
        page.Find("#save-form-button").Click();
        page.WaitForAssertion(() => Assert.Contains("Stores of Ann Lee", page.Markup));
        var users = ctx.Services.GetRequiredService<IUserRepo>().GetUsersAsync().Result;
        Assert.Contains(users, u => u.Email == "ann.lee@mail.example" && u.Roles.Count == 1);
    }

    [Fact]
    public void Users_Suspend_ChangesTheStatusAfterYes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "118");
        var page = ctx.RenderPage<Users>();
        page.WaitForAssertion(() => Assert.Contains("test2@on.com", page.Markup));
        page.FindAll("tr").First(r => r.TextContent.Contains("test2@on.com")).QuerySelector(".icon-more-horiz")!.Click();
        page.WaitForAssertion(() => page.FindAll(".dropdown-item").First(b => b.TextContent.Contains("Suspend")).Click());
        page.WaitForAssertion(() => page.FindAll(".msgbox button").First(b => b.TextContent == "Yes").Click());
        page.WaitForAssertion(() =>
        {
            var users = Task.Run(() => ctx.Services.GetRequiredService<IUserRepo>().GetUsersAsync()).Result;
            Assert.Equal(Lib_Common.Identity.Dto.UserStatus.Suspended, users.First(u => u.Email == "test2@on.com").UserStatus);
        });
    }
}
