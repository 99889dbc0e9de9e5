/*
 * Menu item and category models whose names are stored once per culture in LocalizedName lists; a
 * category owns its items, and each item points back through ItemCategoryId.
 */
using Lib_Common.Shared.Model.Localization;

namespace Lib_Common.Shared.Model.Item;

public class Item
{
    public int ItemCategoryId { get; set; }
    public int ItemId { get; set; }
    public int NameId { get; set; }
    public List<LocalizedName> Names { get; set; } = new();
}

public class ItemCategory
{
    public bool IsActive { get; set; }
    public int ItemCategoryId { get; set; }
    public List<Item> Items { get; set; } = new();
    public int NameId { get; set; }
    public int StoreMenuGroupId { get; set; }
    public List<LocalizedName> Names { get; set; } = new();
}
