using Lib_Common.Shared.Dto;

namespace ConsoleServer;

// Store hierarchies; folders keep only the keys of their stores (Stores holds StoreKey-only DTOs),
// the full stores are filled in on read. Seed from src/Repos/Mock/Store/StoreHierarchyStore and
// StoreHierarchyFoldersStore (stores limited to the seeded ones); hierarchy ids are numbers, as the
// coupon and price push pages read them (int.TryParse).
public partial class Db
{
    public List<StoreHierarchyDTO> StoreHierarchies { get; } = new()
    {
        Hier("1", "All Stores", true, false, "Alice Smith", "9fdbfeed-651b-449a-8322-ba390f0d4566",
            Folder("fc049b95-e64e-4a84-add6-78f0b9bdfaaa", "All Stores", null),
            Folder("c8c28706-3918-494f-a9a1-abe3471ebe9c", "California", "fc049b95-e64e-4a84-add6-78f0b9bdfaaa", "61wz", "1096284", "1114506", "1171401"),
            Folder("be10f898-5ac1-4964-97b7-9108137556cf", "New York", "fc049b95-e64e-4a84-add6-78f0b9bdfaaa", "1400609", "1433195"),
            Folder("5adb1bd6-4a8b-413f-88ec-d13493d0e722", "Northern", "c8c28706-3918-494f-a9a1-abe3471ebe9c", "1497879"),
            Folder("905f53cf-1559-4b73-95f6-42f69b221984", "Southern", "c8c28706-3918-494f-a9a1-abe3471ebe9c")),
        Hier("2", "Carol's Group", false, true, "Bob Test", "35fcf856-7d3e-45a8-b26a-b88ea09437e7",
            Folder("883cc86f-c476-47f1-838a-d9067829b12d", "Alex's Group", null)),
        Hier("3", "Dave's Hierarchy", false, false, "xUnitAdmin", "a537306e-1b1c-4dec-8069-7f83dd3c2fb7",
            Folder("7623d033-7771-4d2f-a76b-a9ba7e70c36a", "Sam's Hierarchy", null)),
    };

    /// <summary>The hierarchies the user sees: the shared ones and their own, as <see cref="StoreHierarchyOut"/> gives them.</summary>
    public IEnumerable<StoreHierarchyDTO> StoreHierarchiesOf(string userId) =>
        StoreHierarchies.Where(h => h.Shared || h.OwnerId == userId).Select(StoreHierarchyOut);

    /// <summary>A copy with the folders' stores filled in from the stores as they are now.</summary>
    public StoreHierarchyDTO StoreHierarchyOut(StoreHierarchyDTO h) => new()
    {
        StoreHierarchyId = h.StoreHierarchyId, Name = h.Name, Shared = h.Shared, AllowDuplicates = h.AllowDuplicates,
        Owner = h.Owner, OwnerId = h.OwnerId, Brand = h.Brand,
        HierarchyFolders = h.HierarchyFolders.Select(f => new StoreHierarchyFolderDTO
        {
            StoreHierarchyFolderId = f.StoreHierarchyFolderId, Name = f.Name, ParentId = f.ParentId, StoreHierarchyId = h.StoreHierarchyId,
            Stores = f.Stores.Select(s => Stores.FirstOrDefault(x => x.StoreKey == s.StoreKey)).OfType<StoreDTO>().ToList(),
        }).ToList(),
    };

    static StoreHierarchyDTO Hier(string id, string name, bool shared, bool dup, string owner, string ownerId, params StoreHierarchyFolderDTO[] folders)
    {
        foreach (var f in folders) f.StoreHierarchyId = id;
        return new() { StoreHierarchyId = id, Name = name, Shared = shared, AllowDuplicates = dup, Owner = owner, OwnerId = ownerId,
            Brand = new() { BrandId = BrandId }, HierarchyFolders = folders.ToList() };
    }

    static StoreHierarchyFolderDTO Folder(string id, string name, string? parentId, params string[] storeKeys) =>
        new() { StoreHierarchyFolderId = id, Name = name, ParentId = parentId, Stores = storeKeys.Select(k => new StoreDTO { StoreKey = k }).ToList() };
}
