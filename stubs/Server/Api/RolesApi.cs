// Stand-in for the brand's back end: the Roles page's endpoints (identity roles and permissions; the data is in Db.Identity.cs).
using Lib_Common.Error;
using Lib_Common.Identity.Dto;
using Microsoft.AspNetCore.Mvc;

namespace ConsoleServer;

public class RolesApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var api = app.MapGroup("/identity/v1.0");

        api.MapGet("/permission", (HttpContext ctx) => { ctx.UserId(); return db.Permissions; });

        api.MapGet("/role/brand/{brandId}", (HttpContext ctx, string brandId) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.Roles.Where(r => r.Brand?.BrandId == brandId).ToList();
        });
        api.MapGet("/role/{id}", (HttpContext ctx, string id) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.Roles.FirstOrDefault(r => r.Id == id) is { } r ? Results.Ok(r) : RoleNotFound();
        });
        api.MapPost("/role", (HttpContext ctx, RolePostDTO p) =>
        {
            ctx.UserId();
            lock (db.Lock)
            {
                var role = new RoleDTO { Id = Guid.NewGuid().ToString(), Brand = p.Brand };
                Fill(db, role, p);
                db.Roles.Add(role);
                return Results.Ok(role);
            }
        });
        api.MapPatch("/role", (HttpContext ctx, RolePostDTO p) =>
        {
            ctx.UserId();
            lock (db.Lock)
            {
                var role = db.Roles.FirstOrDefault(r => r.Id == p.Id);
                if (role == null) return RoleNotFound();
                Fill(db, role, p);
                return Results.NoContent();
            }
        });
        api.MapDelete("/role", (HttpContext ctx, [FromBody] RoleDTO p) =>
        {
            ctx.UserId();
            lock (db.Lock)
            {
                if (db.Roles.RemoveAll(r => r.Id == p.Id) == 0) return RoleNotFound();
                db.Users.ForEach(u => u.Roles.RemoveAll(r => r.Id == p.Id));
                return Results.NoContent();
            }
        });
    }

    static IResult RoleNotFound() => Results.NotFound(new ErrorModelDTO { Message = "Role not found." });

    /// <summary>Takes the posted name, description and permissions; the role keeps its instance, which its users share.</summary>
    static void Fill(Db db, RoleDTO role, RolePostDTO p)
    {
        role.Name = p.Name;
        role.Description = p.Description;
        role.IsAdmin = p.IsAdmin;
        role.RolePermissions = db.Permissions.Where(x => p.RolePermissions.Any(y => y.PermissionId == x.Id))
            .Select(x => new RolePermissionDTO { RoleId = role.Id, PermissionId = x.Id, Permission = x }).ToList();
    }
}
