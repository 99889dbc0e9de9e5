// Stand-in for the brand's back end: price groups (from the app's PriceGroupStore) and the price pushes posted, in memory.
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;

namespace ConsoleServer;

public partial class Db
{
    static List<LocalizedText> Texts(List<LocalizedName> names) => names.Select(n => new LocalizedText { LanguageCode = n.CultureCode, Text = n.Name }).ToList();

    /// <summary>Every store has the brand's price groups.</summary>
    public readonly List<PriceGroupDTO> PriceGroups = new PriceGroupStore().PriceGroups
        .Select(g => new PriceGroupDTO { PriceGroupId = g.PriceGroupId, IsDefault = g.IsDefault, Names = Texts(g.Names) }).ToList();

    public readonly List<PushTypedDTO<PricePushMeta, PricePushInfo>> PricePushes = new();
}
