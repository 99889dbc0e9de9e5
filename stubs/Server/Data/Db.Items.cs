// Stand-in for the brand's back end: the menu's item categories and items (from the app's ItemCategoryStore), in memory.
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Shared.Dto;

namespace ConsoleServer;

public partial class Db
{
    /// <summary>The active categories with their items; every price group prices the same menu.</summary>
    public readonly List<ItemCategoryDTO> ItemCategories = new ItemCategoryStore().ItemCategories.Where(c => c.IsActive)
        .Select(c => new ItemCategoryDTO
        {
            ItemCategoryId = c.ItemCategoryId, Names = Texts(c.Names),
            Items = c.Items.Select(i => new ItemDTO { ItemId = i.ItemId, Names = Texts(i.Names) }).ToList()
        }).ToList();
}
