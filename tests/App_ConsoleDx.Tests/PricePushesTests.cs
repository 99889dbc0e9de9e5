using App_ConsoleDx.Features.MenuManagement.PricePushes;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class PricePushesTests
{
    [Fact]
    public void PricePushes_ListsTheBrandsPushes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        var db = ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();
        db.PricePushes.Add(new PushTypedDTO<PricePushMeta, PricePushInfo>
        {
            PushId = 9, BrandId = Guid.Parse(db.Users.First(u => u.Id == ConsoleTestContext.AdminId).Brand.BrandId),
            CreatedDate = DateTime.Now, Description = "Summer prices", Status = PushStatus.Completed
        });
        var page = ctx.RenderPage<PricePushes>();
        page.WaitForAssertion(() => Assert.Contains("Summer prices", page.Markup));
    }

    [Fact]
    public void PricePushes_Create_RefusesAMissingDescription()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        var page = ctx.RenderPage<PricePushes>();
        page.WaitForElement("#create-pp-btn").Click();
        page.WaitForElement("#save-form-button").Click();
        page.WaitForAssertion(() => Assert.Contains("Enter description", page.Markup));
    }
}
