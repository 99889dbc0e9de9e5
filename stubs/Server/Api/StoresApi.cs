using Lib_Common.Error;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;

namespace ConsoleServer;

// Console API of the stores area: stores, banking info, features and the users of a store.
public class StoresApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var api = app.MapGroup("/console/v1.0");
        var db = app.Services.GetRequiredService<Db>();

        StoreDTO Out(StoreDTO s) { s.StoreFeatures = db.FeaturesOf(s.StoreKey); return s; }
        IResult NotFound(string key) => Results.Json(new ErrorModelDTO { Message = $"Store {key} not found." }, statusCode: 404);

        api.MapGet("/store", () => db.Stores.Select(Out).ToList());
        api.MapGet("/store/brand/{brandId}", (string brandId) =>
        {
            lock (db.Lock) return db.Stores.Where(x => x.BrandId == brandId).Select(Out).ToList();
        });
        api.MapGet("/store/{key}", (string key) =>
        {
            lock (db.Lock) return db.Stores.FirstOrDefault(x => x.StoreKey == key) is { } s ? Results.Ok(Out(s)) : NotFound(key);
        });
        api.MapGet("/store/{brand}/{key}", (string brand, string key) =>
        {
            lock (db.Lock) return db.Stores.FirstOrDefault(x => x.StoreKey == key) is { } s
                ? Results.Ok(new StorePosDTO { StoreMenuGroupName = db.StoreMenuGroups.GetValueOrDefault(key), Latitude = db.StoreLocation(key).Lat, Longitude = db.StoreLocation(key).Lng })
                : NotFound(key);
        });
        api.MapPost("/store", (StorePos_CreateDTO dto) =>
        {
            if (string.IsNullOrWhiteSpace(dto.Name) || string.IsNullOrWhiteSpace(dto.StoreCode))
                return Results.Json(new ErrorModelDTO { Message = "A store needs a code and a name." }, statusCode: 400);
            lock (db.Lock)
            {
                var s = new StoreDTO
                {
                    StoreKey = Guid.NewGuid().ToString("N")[..6].ToUpperInvariant(), BrandId = dto.BrandId, StoreCode = dto.StoreCode,
                    Name = dto.Name, Nickname = dto.Name, Alias = $"{dto.StoreCode} - {dto.Name}", StatusId = StoreStatus.Active,
                };
                db.Stores.Add(s);
                db.StoreMenuGroups[s.StoreKey] = db.MenuGroupFor(dto);
                return Results.Ok(Out(s));
            }
        });
        api.MapPatch("/store", (StorePos_UpdateDTO dto) =>
        {
            lock (db.Lock)
            {
                if (!db.Stores.Any(x => x.StoreKey == dto.StoreKey)) return NotFound(dto.StoreKey);
                db.StoreFeatureRows[dto.StoreKey] = dto.Features ?? new();
                return Results.NoContent();
            }
        });

        api.MapGet("/store/bank/{key}", (string key) =>
        {
            lock (db.Lock) return Results.Ok(db.StoreBanking.GetValueOrDefault(key));
        });
        api.MapPost("/store/bank", (StoreBankingDTO dto) =>
        {
            lock (db.Lock)
            {
                if (!db.Stores.Any(x => x.StoreKey == dto.StoreKey)) return NotFound(dto.StoreKey);
                db.StoreBanking[dto.StoreKey] = dto;
                return Results.Ok(dto);
            }
        });

        api.MapGet("/feature", () => db.Features);

        api.MapGet("/user/store_users/{key}", (string key) =>
        {
            lock (db.Lock) return new StoreUsersDTO { StoreKey = key, Users = db.UserStoreLinks.Where(x => x.StoreKey == key).Select(x => x.UserId).ToList() };
        });
        api.MapPost("/user/store_users/{key}", (string key, StoreUsersDTO dto) =>
        {
            lock (db.Lock)
            {
                db.UserStoreLinks.RemoveAll(x => x.StoreKey == key);
                db.UserStoreLinks.AddRange((dto.Users ?? new()).Select(u => (u, key)));
            }
            return Results.NoContent();
        });
    }
}
