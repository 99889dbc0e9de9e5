// Stand-in for the brand's back end: the item category endpoint.
namespace ConsoleServer;

public class ItemsApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        app.MapGet("/console/v1.0/itemcategory/{brandId}/pricegroup/{priceGroupId:int}", (HttpContext ctx, string brandId, int priceGroupId) =>
        {
            ctx.UserId();
            return db.PriceGroups.Any(g => g.PriceGroupId == priceGroupId) ? Results.Ok(db.ItemCategories) : Results.NotFound();
        });
    }
}
