/*
 * Report catalog shapes: groups hold reports, and both levels carry localized names and a POS
 * flag.
 */
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Reports;

namespace Lib_Common.Shared.Dto;

public class ReportGroupDTO
{
    public int Id { get; set; }
    public IEnumerable<LocalizedText> LocalizedName { get; set; } = new List<LocalizedText>();
    public bool IsPos { get; set; }
    public IEnumerable<ReportDTO> Reports { get; set; } = new List<ReportDTO>();
}

public class ReportDTO
{
    public int Id { get; set; }
    public IEnumerable<LocalizedText> LocalizedName { get; set; } = new List<LocalizedText>();
    public bool IsPos { get; set; }
    public int? InterfaceId { get; set; }
    /// <summary>
    /// Params is free text; its format is not checked here.
    /// </summary>
    public string Params { get; set; }
    /// <summary>
    /// HasFilter and Filters are independent, and nothing here sets one from the other.
    /// </summary>
    public bool HasFilter { get; set; }
    public int? TypeId { get; set; }
    public ReportFilters Filters { get; set; }
}
