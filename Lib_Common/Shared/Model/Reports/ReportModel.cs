/*
 * Shapes for requesting and returning reports. ReportRequest carries store, date and culture
 * parameters, and ReportSP wraps a ReportResult holding one or more ReportData tables. Each table
 * has layered header rows, untyped data rows, per-column styles and footer dictionaries. The
 * remaining classes hold filter lists, hyperlink settings and map points and markers.
 */
namespace Lib_Common.Shared.Model.Reports;

public class ReportRequest
{
    public int? ReportId { get; set; }
    public List<string> StoreKeys { get; set; } = new();
    public List<int> StoreIds { get; set; } = new();
    /// <summary>
    /// Dates are plain strings, so their format is whatever sender and receiver agree on; two start
    /// and end pairs are carried side by side.
    /// </summary>
    public string StartDate1 { get; set; }
    public string EndDate1 { get; set; }
    public string StartDate2 { get; set; }
    public string EndDate2 { get; set; }
    public string CultureCode { get; set; }
    public string Filter { get; set; }
    public string OrderTypeId { get; set; }
    public int PeriodState { get; set; }
    public int PeriodNum { get; set; }
    public bool IsPos { get; set; }
    /// <summary>
    /// CustomParams has no initializer and may be null, unlike the list fields.
    /// </summary>
    public IDictionary<string, object?> CustomParams { get; set; }
}

public class ReportSP
{
    public ReportResult Report { get; set; }
}

public class ReportResult
{
    public string Name { get; set; }
    public List<ReportData> Reports { get; set; } = new();
}

public class ReportData
{
    public string Title { get; set; }
    /// <summary>
    /// Headers is a list of rows, each a list of cells, so a multi-row header can use ColSpan to
    /// span cells in the row below.
    /// </summary>
    public List<List<ReportHeader>> Headers { get; set; } = new();
    /// <summary>
    /// Rows are untyped objects, so a reader must know each row's shape.
    /// </summary>
    public List<object> Data { get; set; } = new();
    public List<ReportStyle> Style { get; set; } = new();
    public List<Dictionary<string, string>> Footer { get; set; } = new();
}

public class ReportHeader
{
    public int GroupCol { get; set; }
    public string SortBy { get; set; }
    public int ColSpan { get; set; }
    public int Align { get; set; }
    public string HText { get; set; }
}

public class ReportStyle
{
    public int GroupCol { get; set; }
    public string TT { get; set; }
    public int Align { get; set; }
    public string Format { get; set; }
    public string Link { get; set; }
    public int TGC { get; set; }
    public decimal ColTotal { get; set; }
}

public class ReportFilters
{
    public IEnumerable<Filter> Filters { get; set; } = new List<Filter>();
}

public class Filter
{
    public int Id { get; set; }
    public string Name { get; set; }
}

public class FilterData
{
    public int FilterId { get; set; }
    public int Id { get; set; }
    public string Name { get; set; }
}

public class ReportHyperLink
{
    public bool Cloud { get; set; }
    public string DValue { get; set; }
}

public class AreaDisperssionMap
{
    public double Latitude { get; set; }
    public double Longitude { get; set; }
    public int WeekDay { get; set; }
    public string OrderId { get; set; }
}

public class MapMarker
{
    public Location Location { get; set; }
    public string IconSrc { get; set; }
    public ToolTip ToolTip { get; set; }
}

public class Location
{
    /// <summary>
    /// Lat and Lng are nullable, so a marker may have no position.
    /// </summary>
    public double? Lat { get; set; }
    public double? Lng { get; set; }
}

public class ToolTip
{
    public string Text { get; set; }
}
