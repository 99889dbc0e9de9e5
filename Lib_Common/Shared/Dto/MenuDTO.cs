/*
 * Menu data shapes: price groups, menus, item categories holding items with localized names, and a
 * request naming a brand and its store keys.
 */
using Lib_Common.Shared.Model.Localization;

namespace Lib_Common.Shared.Dto;

public class PriceGroupDTO
{
    public int PriceGroupId { get; set; }
    public IEnumerable<LocalizedText> Names { get; set; } = new List<LocalizedText>();
    /// <summary>
    /// Flags the brand's default price group, as PricePushInfo's PriceGroup also refers to a
    /// PriceGroupDTO.
    /// </summary>
    public bool IsDefault { get; set; }
}

public class MenuDTO
{
    public int MenuId { get; set; }
    public string Name { get; set; }
}

public class ItemCategoryDTO
{
    public int ItemCategoryId { get; set; }
    public IEnumerable<LocalizedText> Names { get; set; } = new List<LocalizedText>();
    public List<ItemDTO> Items { get; set; } = new();
}

public class ItemDTO
{
    public int ItemId { get; set; }
    public IEnumerable<LocalizedText> Names { get; set; } = new List<LocalizedText>();
}

public class MenusRequestDTO
{
    public string BrandId { get; set; }
    /// <summary>
    /// Defaults to an empty array, so a request without stores sends none rather than null.
    /// </summary>
    public string[] Stores { get; set; } = Array.Empty<string>();
}
