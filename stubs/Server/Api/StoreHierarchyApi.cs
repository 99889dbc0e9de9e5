using Lib_Common.Error;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Mvc;

namespace ConsoleServer;

// Console API of the store hierarchies: list, create, save, delete.
public class StoreHierarchyApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var api = app.MapGroup("/console/v1.0");
        var db = app.Services.GetRequiredService<Db>();

        // Stores what was posted: new (negative) folder ids become server ids, stores keep only their key.
        StoreHierarchyDTO In(StoreHierarchyDTO h, string id)
        {
            var ids = (h.HierarchyFolders ?? new()).ToDictionary(f => f.StoreHierarchyFolderId,
                f => f.StoreHierarchyFolderId.StartsWith('-') ? Guid.NewGuid().ToString() : f.StoreHierarchyFolderId);
            return new()
            {
                StoreHierarchyId = id, Name = h.Name, Shared = h.Shared, AllowDuplicates = h.AllowDuplicates, Owner = h.Owner, OwnerId = h.OwnerId,
                Brand = h.Brand,
                HierarchyFolders = ids.Keys.Select(k => h.HierarchyFolders.First(f => f.StoreHierarchyFolderId == k)).Select(f => new StoreHierarchyFolderDTO
                {
                    StoreHierarchyFolderId = ids[f.StoreHierarchyFolderId], Name = f.Name, StoreHierarchyId = id,
                    ParentId = f.ParentId == null ? null : ids.GetValueOrDefault(f.ParentId, f.ParentId),
                    Stores = (f.Stores ?? new()).Select(s => new StoreDTO { StoreKey = s.StoreKey }).ToList(),
                }).ToList(),
            };
        }

        IResult NotFound() => Results.Json(new ErrorModelDTO { Message = "Store hierarchy not found." }, statusCode: 404);

        api.MapGet("/storehierarchy", (HttpContext ctx) =>
        {
            var user = ctx.UserId();
            lock (db.Lock) return db.StoreHierarchiesOf(user).ToList();
        });
        api.MapPost("/storehierarchy", (StoreHierarchyDTO dto) =>
        {
            lock (db.Lock)
            {
                var h = In(dto, (db.StoreHierarchies.Select(x => int.Parse(x.StoreHierarchyId)).DefaultIfEmpty().Max() + 1).ToString());
                db.StoreHierarchies.Add(h);
                return db.StoreHierarchyOut(h);
            }
        });
        api.MapPatch("/storehierarchy", (StoreHierarchyDTO dto) =>
        {
            lock (db.Lock)
            {
                var i = db.StoreHierarchies.FindIndex(x => x.StoreHierarchyId == dto.StoreHierarchyId);
                if (i < 0) return NotFound();
                db.StoreHierarchies[i] = In(dto, dto.StoreHierarchyId);
                return Results.NoContent();
            }
        });
        api.MapDelete("/storehierarchy", ([FromBody] StoreHierarchyDTO dto) =>
        {
            lock (db.Lock) return db.StoreHierarchies.RemoveAll(x => x.StoreHierarchyId == dto.StoreHierarchyId) > 0 ? Results.NoContent() : NotFound();
        });
    }
}
