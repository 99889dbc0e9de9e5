// Stand-in for the brand's back end: the coupon endpoints (coupons, codes, code channels, store details, coupon pushes).
using Lib_Common.Error;
using Lib_Common.Shared.DataPush;

namespace ConsoleServer;

public class CouponsApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var api = app.MapGroup("/console/v1.0");

        api.MapGet("/coupon/{brandId}", (HttpContext ctx, string brandId) => { ctx.UserId(); return db.Coupons.Select(c => db.CouponWithStores(c.CouponId)).ToList(); });
        api.MapGet("/coupon/{brandId}/{couponId:int}", (HttpContext ctx, string brandId, int couponId) =>
            { ctx.UserId(); return db.CouponWithStores(couponId) is { } c ? Results.Ok(c) : Results.NotFound(); });
        api.MapGet("/coupon/{brandId}/{couponId:int}/codes", (HttpContext ctx, string brandId, int couponId) =>
            { ctx.UserId(); return db.CouponCodes.Where(c => c.CouponId == couponId).ToList(); });
        api.MapPost("/coupon/{brandId}/codechannels", (HttpContext ctx, string brandId, List<int> couponIds) => { ctx.UserId(); return db.CodeChannels(couponIds); });
        api.MapGet("/coupon/{brandId}/storedetail", (HttpContext ctx, string brandId) =>
        {
            ctx.UserId();
            return new Lib_Common.Shared.Dto.CouponStoreDetailDataDTO { Stores = db.Stores.Where(s => s.BrandId == brandId).ToList(), Coupons = db.Coupons };
        });

        api.MapGet("/couponpush/{brandId}", (HttpContext ctx, string brandId) =>
        {
            ctx.UserId();
            lock (db.Lock) { db.CouponPushes.ForEach(Db.Run); return db.CouponPushes.Where(p => p.BrandId.ToString() == brandId).ToList(); }
        });
        api.MapGet("/couponpush/{brandId}/{pushId:int}", (HttpContext ctx, string brandId, int pushId) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.CouponPushes.FirstOrDefault(p => p.PushId == pushId) is { } p ? Results.Ok(p) : Results.NotFound();
        });
        api.MapGet("/couponpush/{brandId}/globaldata", (HttpContext ctx, string brandId) =>
        {
            ctx.UserId();
            return new Lib_Common.Shared.Dto.CouponPushGlobalEditDataDTO
            {
                Coupons = db.Coupons, OrderTypes = db.OrderTypes, OrderSubTypes = db.OrderSubTypes, Stores = db.Stores.Where(s => s.BrandId == brandId).ToList()
            };
        });
        api.MapGet("/couponpush/{brandId}/editdata/{couponId:int}", (HttpContext ctx, string brandId, int couponId) => { ctx.UserId(); return db.CouponEditData(couponId); });
        api.MapPost("/couponpush/{brandId}/push/action", (HttpContext ctx, string brandId, PushActionPost<CouponPushMeta, CouponPushInfo> post) =>
        {
            if (post.Action != PushAction.Delete && !db.Coupons.Any(c => c.CouponId == post.Push.Data?.Object?.CouponId))
                return Results.BadRequest(new ErrorModelDTO { Message = "Unknown coupon." });
            // A pushed code is stored as activated; codes the push leaves alone are not stored.
            if (post.Push.Data?.Object is { } info)
                info.CouponInfoCodeChannels = info.CouponInfoCodeChannels.Where(c => c.Action != CouponCodeActivateAction.None)
                    .Select(c => { if (c.Action == CouponCodeActivateAction.Push) c.Action = CouponCodeActivateAction.Activate; return c; }).ToList();
            return db.Execute(db.CouponPushes, post, ctx.UserId()) is { } p ? Results.Ok(p) : Results.NoContent();
        });
    }
}
