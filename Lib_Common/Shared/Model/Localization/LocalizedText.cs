/*
 * Per-language text records; LocalizedText maps LanguageCode to the JSON key "lc" under both
 * Newtonsoft and System.Text.Json, so either serializer reads and writes the same shape.
 */
using Newtonsoft.Json;
using System.Text.Json.Serialization;

namespace Lib_Common.Shared.Model.Localization;

public class LocalizedText
{
    [JsonProperty("lc")]
    [JsonPropertyName("lc")]
    public string LanguageCode { get; set; }
    public string Text { get; set; }
}

public class LocalizedDescription
{
    public string CultureCode { get; set; }
    public string Name { get; set; }
}

public class LocalizedName
{
    public int NameId { get; set; }
    public string CultureCode { get; set; }
    public string Name { get; set; }
}
