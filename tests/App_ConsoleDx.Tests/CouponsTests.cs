using App_ConsoleDx.Features.MenuManagement.Coupons;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class CouponsTests
{
    [Fact]
    public void Coupons_ListsTheBrandsCouponPushes()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        var db = ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();
        db.CouponPushes.Add(new PushTypedDTO<CouponPushMeta, CouponPushInfo>
        {
            PushId = 7, BrandId = Guid.Parse(db.Users.First(u => u.Id == ConsoleTestContext.AdminId).Brand.BrandId),
            CreatedDate = DateTime.Now, CreatedByUserName = "Pat Pusher", Status = PushStatus.Completed
        });
        var page = ctx.RenderPage<CouponManagement>();
        page.WaitForAssertion(() => Assert.Contains("Pat Pusher", page.Markup));
    }
}
