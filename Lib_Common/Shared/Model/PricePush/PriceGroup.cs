/*
 * A price group with its per-culture names and a flag marking the default group.
 */
using Lib_Common.Shared.Model.Localization;

namespace Lib_Common.Shared.Model.PricePush;

public class PriceGroup
{
    public bool IsDefault { get; set; }
    public int NameId { get; set; }
    public int PriceGroupId { get; set; }
    public List<LocalizedName> Names { get; set; } = new();
}
