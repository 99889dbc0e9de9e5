// Stand-in for the brand's back end: the price push and price group endpoints.
using Lib_Common.Error;
using Lib_Common.Shared.DataPush;

namespace ConsoleServer;

public class PricePushesApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var api = app.MapGroup("/console/v1.0");

        api.MapGet("/pricepush/{brandId}", (HttpContext ctx, string brandId) =>
        {
            ctx.UserId();
            lock (db.Lock) { db.PricePushes.ForEach(Db.Run); return db.PricePushes.Where(p => p.BrandId.ToString() == brandId).ToList(); }
        });
        api.MapGet("/pricegroup/{brandId}/{storeKey}", (HttpContext ctx, string brandId, string storeKey) =>
            { ctx.UserId(); return db.Stores.Any(s => s.StoreKey == storeKey) ? Results.Ok(db.PriceGroups) : Results.NotFound(new ErrorModelDTO { Message = "Unknown store." }); });
        api.MapPost("/pricepush/{brandId}/push/action", (HttpContext ctx, string brandId, PushActionPost<PricePushMeta, PricePushInfo> post) =>
        {
            if (post.Action is PushAction.Approve or PushAction.Schedule && string.IsNullOrWhiteSpace(post.Push.Description))
                return Results.BadRequest(new ErrorModelDTO { Message = "A price push needs a description." });
            // The stored push names its price group as the back end knows it.
            if (post.Push.Data?.Object is { } info) info.PriceGroup = db.PriceGroups.FirstOrDefault(g => g.PriceGroupId == info.PriceGroupId) ?? info.PriceGroup;
            return db.Execute(db.PricePushes, post, ctx.UserId()) is { } p ? Results.Ok(p) : Results.NoContent();
        });
    }
}
