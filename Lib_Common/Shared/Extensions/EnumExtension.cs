/*
 * Turns enum values and localized text lists into display strings, each with a fallback chain so a
 * missing attribute or language still yields text.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace Lib_Common.Shared.Extensions;

public static class EnumExtension
{
    public static string GetDescription(this Enum value)
    {
        var field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString();
    }

    /// <summary>
    /// Falls back from Display to Description to the member name: CampaignCommMethod.EmailSMS gives
    /// its Display name if set, else "Email and SMS".
    /// </summary>
    public static string DisplayName(this Enum value)
    {
        var field = value.GetType().GetField(value.ToString());
        return field?.GetCustomAttribute<DisplayAttribute>()?.GetName() ?? value.GetDescription();
    }
}

public static class LocalizedTextExtension
{
    /// <summary>
    /// Tries the exact culture, then en-US, then an empty string; a null list also gives an empty
    /// string.
    /// </summary>
    public static string Localize(this IEnumerable<Lib_Common.Shared.Model.Localization.LocalizedText>? list, string culture) =>
        list?.FirstOrDefault(x => x.LanguageCode == culture)?.Text ?? list?.FirstOrDefault(x => x.LanguageCode == "en-US")?.Text ?? string.Empty;
}
