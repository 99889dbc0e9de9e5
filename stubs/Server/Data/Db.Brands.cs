// Stand-in for the brand's back end: brands, the POS permission levels and the POS employees.
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Shared.Dto;

namespace ConsoleServer;

public partial class Db
{
    /// <summary>The brands: the one the app's mock users belong to.</summary>
    public readonly List<BrandDTO> Brands = UsersStore.GetUsers().Select(u => u.Brand).DistinctBy(b => b.BrandId).ToList();

    /// <summary>The POS permission levels (the ids the mock users carry; the names are the stand-in's own).</summary>
    public readonly List<PermissionLevelPosDTO> PosPermissionLevels = new[] { "Crew", "Shift Leader", "Assistant Manager", "Manager", "General Manager", "District Manager", "Owner" }
        .Select((name, i) => new PermissionLevelPosDTO { PermissionLevelId = 1049 + i, Name = name }).ToList();

    /// <summary>POS employees by id.</summary>
    public readonly Dictionary<int, UserPosDTO> PosUsers = new();

    /// <summary>Stores a POS employee, new (no id) or changed, and gives its id.</summary>
    public int UpsertPosUser(UserPosDTO user)
    {
        lock (Lock)
        {
            user.Id ??= PosUsers.Keys.Append(2000).Max() + 1;
            PosUsers[user.Id.Value] = user;
            return user.Id.Value;
        }
    }
}
