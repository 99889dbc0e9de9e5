/*
 * Parses stored localized-text JSON and maps POS culture codes to cloud ones, falling back to the
 * input in both cases.
 */
using Lib_Common.Shared.Model.Localization;
using Newtonsoft.Json;

namespace Lib_Common.Shared;

public static class LocalizationHelper
{
    public static IEnumerable<LocalizedText> GetLocalizedTexts(string text)
    {
        try
        {
            var texts = JsonConvert.DeserializeObject<List<LocalizedText>>(text);
            if (texts != null)
                return texts;
        }
        catch (JsonException)
        {
        }
        // Malformed JSON or a JSON null becomes one en-US entry holding the raw string.
        return new List<LocalizedText> { new() { LanguageCode = "en-US", Text = text } };
    }

    /// <summary>
    /// A code missing from the map is returned unchanged.
    /// </summary>
    public static string GetCloudCultureCode(string posCultureCode) =>
        Consts.POSToCloudCultureMap.TryGetValue(posCultureCode, out var code) ? code : posCultureCode;
}
