using Lib_Common.Shared;
using Lib_Common.Shared.Model.Localization;

namespace App_ConsoleDx.Shared;

public static class Localizer
{
    /// <summary>
    /// Lookup order is the exact culture, then "en-US", then an empty string. On duplicate codes
    /// the first match wins.
    /// </summary>
    public static string Localize(IEnumerable<LocalizedText>? list, string culture)
    {
        // For empty domain text (e.g. MenuGroup "Default Group" doesn't have name), just returns empty string
        if (list == null) return string.Empty;

        // Try finding the exact UI culture first
        var localizedString = list.FirstOrDefault(x => x.LanguageCode == culture);
        if (localizedString != null)
            return localizedString.Text;

        // If not available, fall back to English US
        localizedString = list.FirstOrDefault(x => x.LanguageCode == "en-US");

        // In theory this should not happen
        if (localizedString == null)
        {
            return string.Empty;
        }

        return localizedString.Text;
    }

    /// <summary>
    /// Uses the same lookup order as Localize, matched on CultureCode and returning Name.
    /// </summary>
    public static string LocalizeDescription(IEnumerable<LocalizedDescription>? list, string culture)
    {
        // For empty domain text (e.g. MenuGroup "Default Group" doesn't have name), just returns empty string
        if (list == null) return string.Empty;

        // Try finding the exact UI culture first
        var localizedString = list.FirstOrDefault(x => x.CultureCode == culture);
        if (localizedString != null)
            return localizedString.Name;

        // If not available, fall back to English US
        localizedString = list.FirstOrDefault(x => x.CultureCode == "en-US");

        // In theory this should not happen
        if (localizedString == null)
        {
            return string.Empty;
        }

        return localizedString.Name;
    }

    // Cross convert culture to pos needed (e.g. en-us from en)
    public static string LocalizeFromCloud(string culture)
    {
        // An unknown cloud culture falls back to "en-us".
        if (!Consts.CloudToPOSCultureMap.TryGetValue(culture, out var posCulture))
            return "en-us";

        return posCulture;
    }

    // Cross convert culture to cloud needed (e.g. en from en-us)
    public static string LocalizeFromPOS(string culture)
    {
        // An unknown POS culture is returned unchanged instead of being given a default.
        if (!Consts.POSToCloudCultureMap.TryGetValue(culture, out var cloudCulture))
            return culture;

        return cloudCulture;
    }

}
