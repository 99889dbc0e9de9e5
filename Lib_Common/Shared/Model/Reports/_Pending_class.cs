namespace Lib_Common.Shared.Model.Reports;

public class MapMarker { }
public class Location { }
public class ToolTip { }
public class AreaDisperssionMap { }
public class ReportHyperLink { }
