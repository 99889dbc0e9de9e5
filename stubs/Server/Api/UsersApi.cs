// Stand-in for the brand's back end: the Users page's endpoints (identity users, a user's stores).
using Lib_Common.Error;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Mvc;

namespace ConsoleServer;

public class UsersApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var api = app.MapGroup("/identity/v1.0/user");

        api.MapGet("/brand/{brandId}", (HttpContext ctx, string brandId) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.Users.Where(u => u.Brand?.BrandId == brandId).ToList();
        });
        api.MapPost("", (HttpContext ctx, UserPostDTO p) =>
        {
            ctx.UserId();
            return db.CreateUser(p.User) is { } e ? Results.BadRequest(e) : Results.Ok(p.User);
        });
        api.MapDelete("", (HttpContext ctx, [FromBody] UserDTO user) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.Users.RemoveAll(u => u.Id == user.Id) > 0 ? Results.NoContent() : UserNotFound();
        });
        api.MapPost("/lock", (HttpContext ctx, UserDTO user) => { ctx.UserId(); return SetStatus(db, user.Id, UserStatus.Suspended); });
        api.MapPost("/unlock", (HttpContext ctx, UserDTO user) => { ctx.UserId(); return SetStatus(db, user.Id, UserStatus.Active); });
        api.MapPost("/sendinvite", (HttpContext ctx, UserPostDTO p) =>
        {
            ctx.UserId();
            lock (db.Lock)
            {
                if (!db.Users.Any(u => u.Id == p.User.Id)) return UserNotFound();
                db.SentInvites.Add((p.User.Email, p.RedirectUrl));
                return Results.NoContent();
            }
        });

        var console = app.MapGroup("/console/v1.0/user");
        console.MapGet("/{id}/user_stores", (HttpContext ctx, string id) =>
        {
            ctx.UserId();
            lock (db) return new UserStoresDTO { UserId = id, Stores = db.UserStoreLinks.Where(x => x.UserId == id).Select(x => x.StoreKey).ToList() };
        });
        console.MapPost("/{id}/user_stores", (HttpContext ctx, string id, UserStoresDTO dto) =>
        {
            ctx.UserId();
            lock (db)
            {
                db.UserStoreLinks.RemoveAll(x => x.UserId == id);
                db.UserStoreLinks.AddRange(dto.Stores.Select(s => (id, s)));
            }
            return Results.NoContent();
        });
    }

    static IResult UserNotFound() => Results.NotFound(new ErrorModelDTO { Message = "User not found." });

    static IResult SetStatus(Db db, string id, UserStatus status)
    {
        lock (db.Lock)
        {
            var u = db.Users.FirstOrDefault(u => u.Id == id);
            if (u == null) return UserNotFound();
            u.UserStatus = status;
            return Results.Ok(u);
        }
    }
}
