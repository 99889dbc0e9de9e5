// Stand-in for the brand's back end: the endpoints of the app's shell (menu, own profile, password, avatar, cultures, databases, geography).
using Lib_Common.Error;
using Lib_Common.Identity.Dto;

namespace ConsoleServer;

public class ShellApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();

        app.MapGet("/console/v1.0/app-menu", (HttpContext ctx) => db.MenuOf(ctx.UserId()));

        app.MapGet("/identity/v1.0/user/{id}", (string id) => db.FindUser(id) is { } u ? Results.Ok(u) : Results.NotFound());
        app.MapPatch("/identity/v1.0/user", (UserDTO user) => db.SaveUser(user) is { } e ? Results.BadRequest(e) : Results.NoContent());
        app.MapPost("/identity/v1.0/user/change_pass", (HttpContext ctx, PassChangePostDTO p) =>
            db.ChangePassword(ctx.UserId(), p.OldPassword, p.NewPassword) ? Results.NoContent()
                : Results.BadRequest(new ErrorModelDTO { Message = "The current password is wrong." }));
        app.MapPost("/identity/v1.0/user/PostImage/{id}", async (HttpContext ctx, string id) =>
        {
            using var ms = new MemoryStream();
            await ctx.Request.Body.CopyToAsync(ms);
            var url = $"{ctx.Request.Scheme}://{ctx.Request.Host}/avatars/{id}.jpg";
            db.SetAvatar(id, ms.ToArray(), url);
            return Results.Json(url);
        });
        app.MapGet("/avatars/{id}.jpg", (string id) =>
        {
            lock (db.Lock) return db.Avatars.TryGetValue(id, out var img) ? Results.File(img, "image/jpeg") : Results.NotFound();
        });

        app.MapGet("/console/v1.0/culture/{brandId}", (string brandId) => db.Cultures);
        app.MapGet("/console/v1.0/db", () => db.Databases);
        app.MapGet("/console/v1.0/geo/country", () => db.Countries);
        app.MapGet("/console/v1.0/geo/country/{countryId}/regions", (short countryId) => db.Regions(countryId));
        app.MapGet("/console/v1.0/geo/tz", () => db.Timezones);
    }
}
