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
