// Stand-in for the brand's back end: brands and POS users (console API).
using Lib_Common.Error;
using Lib_Common.Shared.Dto;

namespace ConsoleServer;

public class BrandsApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var api = app.MapGroup("/console/v1.0/brand");

        api.MapGet("", (HttpContext ctx) => { ctx.UserId(); lock (db.Lock) return db.Brands.ToList(); });
        api.MapGet("/{id}", (HttpContext ctx, string id) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.Brands.FirstOrDefault(b => b.BrandId == id) is { } b ? Results.Ok(b) : BrandNotFound();
        });
        api.MapPatch("", (HttpContext ctx, BrandDTO brand) =>
        {
            ctx.UserId();
            lock (db.Lock)
            {
                var i = db.Brands.FindIndex(b => b.BrandId == brand.BrandId);
                if (i < 0) return BrandNotFound();
                db.Brands[i] = brand;
                return Results.NoContent();
            }
        });
        api.MapGet("/pos_perm_levels/{empId?}", (HttpContext ctx, int? empId) => { ctx.UserId(); return db.PosPermissionLevels; });
        api.MapPost("/pos_user", (HttpContext ctx, UserPosDTO user) => { ctx.UserId(); return db.UpsertPosUser(user); });
    }

    static IResult BrandNotFound() => Results.NotFound(new ErrorModelDTO { Message = "Brand not found." });
}
