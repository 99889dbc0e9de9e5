/*
 * Data shapes for report parameters. ReportParameter and UIControlOptions map camelCase JSON
 * fields through Newtonsoft attributes, and MenuAndItem pairs a menu id with an optional item id.
 */
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Features.Reports.Params.ParamModel;

public class MenuAndItem
{
    public int MenuId { get; set; }
    public int? ItemId { get; set; }
}


public class UIControlOptions
{
    [JsonProperty("showAllOptionInList")]
    public bool ShowAllOptionInList { get; set; }
}
public class ReportParameter
{
    [JsonProperty("paramType")]
    public ReportParamEnum ParamType { get; set; } = default!;
    [JsonProperty("caption")]
    public string Caption { get; set; } = default!;
    /// <summary>
    /// ReportParamBase reads a null value as single select.
    /// </summary>
    [JsonProperty("isMultiSelect")]
    public bool? IsMultiSelect { get; set; }
    [JsonProperty("controlType")]
    public UIControlEnum ControlType { get; set; } = default!;
    [JsonProperty("controlOptions")]
    public UIControlOptions? Options { get; set; }
    [JsonProperty("colSpan")]
    public int ColSpan { get; set; }
}
