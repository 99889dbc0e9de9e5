using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;

namespace ConsoleServer;

// Stores, their banking info and features, and which users work at which store.
// Store keys, the brand and the features come from src/Repos/Mock/Store (StoreHierarchyFoldersStore,
// CreateStoresStore, FeaturesStore, UserStoresStore); names and addresses are the stand-in's own.
public partial class Db
{
    public const string BrandId = "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b";

    public List<FeatureDTO> Features { get; } = new()
    {
        new() { FeatureId = 1, Name = "Another new ", MonthlyCost = 0.05m, GLCode = "AN" },
        new() { FeatureId = 2, Name = "New Feature", MonthlyCost = 0.23m, GLCode = "NF" },
        new() { FeatureId = 3, Name = "Delivery - Door Dash", BrandLevel = true, MonthlyCost = 10m, GLCode = "DDASH", ProviderType = FeatureProviderType.External },
        new() { FeatureId = 4, Name = "BI", MonthlyCost = 7.59m, GLCode = "BI" },
        new() { FeatureId = 5, Name = "Loyalty", BrandLevel = true, MonthlyCost = 10.11m, GLCode = "LOY" },
        new() { FeatureId = 6, Name = "Core Station", MonthlyCost = 59.99m, GLCode = "CS" },
        new() { FeatureId = 7, Name = "User Fee", MonthlyCost = 1.11m, GLCode = "UF" },
        new() { FeatureId = 8, Name = "Surveys", MonthlyCost = 12.15m, GLCode = "SURV" },
    };

    public List<StoreDTO> Stores { get; } = new[]
    {
        ("61wz", "101", "Hillside", "12 Main St", "Keene", "NH", "03458"),
        ("1096284", "102", "Harbor", "4 Dock Rd", "New Britain", "CT", "06050"),
        ("1114506", "103", "Sacramento", "900 J St", "Sacramento", "CA", "95814"),
        ("1171401", "104", "Fresno", "77 Blackstone Ave", "Fresno", "CA", "93701"),
        ("1400609", "105", "Albany", "5 State St", "Albany", "NY", "12207"),
        ("1433195", "106", "Buffalo", "310 Elm St", "Buffalo", "NY", "14203"),
        ("1497879", "107", "Redding", "2 Market St", "Redding", "CA", "96001"),
        ("ULVD6", "108", "Test Store", "Test Street", "Test City 1", "CA", "95209"),
    }.Select(s => new StoreDTO
    {
        StoreKey = s.Item1, BrandId = BrandId, StoreCode = s.Item2, Name = s.Item3, Nickname = s.Item3, Alias = $"{s.Item2} - {s.Item3}",
        Address1 = s.Item4, City = s.Item5, State = s.Item6, Zip = s.Item7, Country = "USA", Phone = "1234567890",
        StatusId = StoreStatus.Active, TimeZone = "Pacific Standard Time",
    }).ToList();

    // Feature rows saved for a store (store key -> rows).
    public Dictionary<string, List<StoreFeature>> StoreFeatureRows { get; } = new();

    public Dictionary<string, StoreBankingDTO> StoreBanking { get; } = new();

    // Menu group of each store (key -> group name), set by the store-create group action.
    public Dictionary<string, string> StoreMenuGroups { get; } = new() { ["61wz"] = "Corporate Menu" };

    // The group action of a new store: a group of its own, or the corporate store's group.
    public string MenuGroupFor(StorePos_CreateDTO dto) => dto.StoreMenuGroupId == (int)StoreCreateAction.CorporateGroup
        ? StoreMenuGroups["61wz"] : $"{dto.StoreCode} Menu";

    // (user id, store key) pairs: the users of a store.
    public List<(string UserId, string StoreKey)> UserStoreLinks { get; } = new[]
    {
        "e171f448-d56c-4d4c-8a82-fb5e1ea70a7a", "e9628542-26f2-484c-8107-85fadae75ba2", "35fcf856-7d3e-45a8-b26a-b88ea09437e7",
        "a518ce8f-bef7-4dcd-a959-90766ee1e0ad", "49972352-29c3-4f42-a899-c57ad84effe7", "9fdbfeed-651b-449a-8322-ba390f0d4566",
    }.Select(u => (u, "61wz")).Append(("9fdbfeed-651b-449a-8322-ba390f0d4566", "1096284")).ToList();

    // A store's feature rows: what was saved for it, else the brand's feature at its list price.
    public List<StoreFeature> FeaturesOf(string storeKey) => Features.Select(f =>
        StoreFeatureRows.GetValueOrDefault(storeKey, new()).FirstOrDefault(x => x.Feature?.FeatureId == f.FeatureId) is { } saved
            ? new StoreFeature { Feature = f, MonthlyCost = saved.MonthlyCost, Purchased = saved.Purchased, ForceChainWide = f.BrandLevel }
            : new StoreFeature { Feature = f, MonthlyCost = f.MonthlyCost, ForceChainWide = f.BrandLevel }).ToList();
}
