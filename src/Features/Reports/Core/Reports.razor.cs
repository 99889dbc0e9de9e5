/*
 * Renders the reports page and runs its reports. On initialization it loads the report catalog,
 * store hierarchies and permitted stores. Each time parameters are set, it resolves the report for
 * the route index and either rebuilds the parameter section or re-runs the last period. Results
 * arrive as sections of JSON rows, which BuildRenderTree draws as grouped, totaled and sortable
 * tables. Button-style interfaces stream the rows to the browser as a CSV download instead. Child
 * components for periods, stores and custom parameters feed the request through captured
 * references and the IParamsContainer callbacks.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.Reports.Params;
using App_ConsoleDx.Features.Reports.Params.ParamModel;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Events;
using App_ConsoleDx.Models.Reports;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model.Reports;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace App_ConsoleDx.Features.Reports.Core
{
    /// <summary>
    /// Routed page component. The optional route segment selects the report, and the component
    /// builds its markup by hand in BuildRenderTree instead of using a markup template.
    /// </summary>
    [Authorize]
    [Route("/Reports/{PageIndex:int?}")]
    public class Reports : LocalizedComponent, IParamsContainer
    {
        /// <summary>
        /// Supplies the culture code for every request and the main layout used to show the
        /// missing-store message box.
        /// </summary>
        [Inject]
        private AppStateService appState { get; set; } = default!;

        /// <summary>
        /// Localizes the Run and Running captions on the custom-parameter run button.
        /// </summary>
        [Inject] private IStringLocalizer<App_ConsoleDx.Shared.ResourceFiles.Resource> _localizer { get; set; }

        [Inject]
        private IJSRuntime jsRuntime { get; set; } = default!;

        /// <summary>
        /// Receives every ApiException caught in the lifecycle and run methods, so failures surface
        /// through this handler instead of escaping the component.
        /// </summary>
        [Inject] ApiExceptionHandler apiExHandler { get; set; } = default!;
        [Inject] private IReportRepo _reportRepo { get; set; } = default!;
        [Inject] private IStoreHierarchyRepo _storeHierRepo { get; set; } = default!;
        [Inject] private IStoreRepo _storeRepo { get; set; } = default!;

        /// <summary>
        /// Report or report-group id taken from the route. It is matched against both group ids and
        /// report ids in OnParametersSetAsync, and it is sent as ReportId in each request.
        /// </summary>
        [Parameter]
        public int PageIndex { get; set; }

        /// <summary>
        /// Report catalog loaded once in OnInitializedAsync. It stays null if that load failed, and
        /// then OnParametersSetAsync skips the title and interface lookup.
        /// </summary>
        private List<ReportGroupDTO>? _reportGroupDTO = null;
        /// <summary>
        /// Metadata for the current report. It decides whether filters are fetched and whether the
        /// POS store name and address header is filled.
        /// </summary>
        private ReportDTO? _reportDTO = null;


        /// <summary>
        /// Signals that no store was chosen for the report kind in use. Here it is thrown and
        /// caught within RunReport, which turns it into a message box.
        /// </summary>
        public class MissingStoreException : Exception
        {
            public MissingStoreException(string message)
                : base(message)
            {
            }
        }

        /// <summary>
        /// Store row extended with UI flags. The single POS store chosen in the stores panel
        /// arrives as this type through StoreListKeyChanged.
        /// </summary>
        public class StoreDTOList : StoreDTO
        {
            public bool IsSelected { get; set; }
            public bool IsHovered { get; set; }
        }

        private string _selectedPeriodTitle = string.Empty;
        private string _pageTitle = string.Empty;

        private string _reportTitle = string.Empty;
        /// <summary>
        /// Sections of the last result. Null means nothing to show: it is cleared before each run,
        /// on reset, and after a CSV download.
        /// </summary>
        private List<ReportData>? _reportData = new();
        /// <summary>
        /// Rows of the section currently being drawn or exported, one dictionary per row keyed
        /// "c1", "c2", and so on. DynamicToDict replaces it for each section, so it never holds
        /// more than one section at a time.
        /// </summary>
        private List<Dictionary<string, string>>? _dicData = new();
        /// <summary>
        /// Column last sorted by SortTable. It is cleared after each fetch so that new data starts
        /// unsorted and the next click sorts ascending.
        /// </summary>
        private string _ActiveSortColumn = string.Empty;
        /// <summary>
        /// Total number of data rows across all sections. It is passed to the stores panel.
        /// </summary>
        private int _dataCount;

        private bool _IsSortedAscending;

        private DateTime? _startDate
        {
            get;
            set;
        }
        private DateTime? _endDate
        {
            get;
            set;
        }
        private DateTime? _firstDate
        {
            get;
            set;
        }
        private DateTime? _lastDate
        {
            get;
            set;
        }
        /// <summary>
        /// Tracks whether the current report is a POS report. POS reports need one store in
        /// _storeListKey, while other reports need at least one store selected in the hierarchy
        /// tree.
        /// </summary>
        private bool _isPOSReport = false;
        private IEnumerable<FilterData> _filterDataLists = new List<FilterData>();
        private string _filterPeriod;
        private List<decimal> _totals = new();
        private IEnumerable<Filter> _Filters = new List<Filter>();
        /// <summary>
        /// Selected filter values handed to ReportPeriods. GetFilterData replaces it with an empty
        /// dictionary whenever it reloads the filter lists.
        /// </summary>
        private Dictionary<string, int> _filterVal = new Dictionary<string, int>();
        private string _todayDate;
        /// <summary>
        /// Store key sent to GetFilters. It is refreshed from _storeListKey, or set to empty when
        /// no POS store is chosen.
        /// </summary>
        private string _storeKey = string.Empty;
        /// <summary>
        /// Week start day shared with the stores panel, which changes it through SetWeeklyStartDay.
        /// It goes back to 1 on reset.
        /// </summary>
        private short _posWeekStartDay = 1;
        /// <summary>
        /// The POS store chosen in the stores panel. It is written back by the StoreListKeyChanged
        /// callback, and RunReport requires it for POS reports.
        /// </summary>
        StoreDTOList _storeListKey;
        /// <summary>
        /// Period of the last successful run. OnParametersSetAsync uses it to re-run the report
        /// automatically when the new report is of the same type; it is cleared on reset.
        /// </summary>
        ReportPeriod _recentPeriod;

        /// <summary>
        /// Hierarchy data and the permission-filtered store list. Both are loaded once and passed
        /// unchanged to the stores panel.
        /// </summary>
        private List<StoreHierarchyDTO>? _storeHierList = new();
        private List<StoreDTO>? _storeList;


        /// <summary>
        /// Period interface of the current report. It decides whether the stores panel and the No
        /// Data message appear, whether the period title is hidden, and whether a run produces a
        /// CSV download instead of a table.
        /// </summary>
        private int _interfaceId;
        /// <summary>
        /// Filter string of the last run. It is reused for automatic re-runs and reset to empty on
        /// reset.
        /// </summary>
        private string? _filterFromReport = null;
        private int? _typeId;
        private bool _rpHasFilter { get; set; }

        /// <summary>
        /// Captured child references, filled by AddComponentReferenceCapture during render. They
        /// stay null until the first render that includes those components, and every use checks
        /// for null.
        /// </summary>
        private ReportPeriods? _reportPeriodRef;
        private ReportStores? _reportStoresRef;
        private string? _rpStoreName;
        private string? _rpStoreAddress;
        /// <summary>
        /// Key on the report area div. Assigning a new Guid makes Blazor discard and rebuild that
        /// whole subtree on the next render.
        /// </summary>
        private Guid _reportDataDivKey { get; set; } = Guid.NewGuid();
        /// <summary>
        /// Key on the custom-parameter section. RerenderParamsSection assigns a new value so
        /// parameter components are created fresh and register again.
        /// </summary>
        private Guid _paramsSection { get; set; } = Guid.NewGuid();
        /// <summary>
        /// Payload returned for the dispersion-map report and handed to DisperasionMap as DelAreas.
        /// </summary>
        private string _areaMapDisperssion = string.Empty;

        /// <summary>
        /// Wraps a string as a raw markup fragment rather than encoded text. This is how the
        /// "&lt;br&gt;" in the store address and timestamp becomes a line break, and how cell
        /// values are written.
        /// </summary>
        private Microsoft.AspNetCore.Components.RenderFragment StringToHtml(string htmlString)
        {
            return (RenderTreeBuilder b) => { b.AddMarkupContent(0, htmlString); };
        }

        /// <summary>
        /// Builds the whole page by hand. Every sequence number is a fixed literal per call site,
        /// which Blazor diffing relies on, so edits must keep them constant and unique within each
        /// builder. Top to bottom: the title and period or parameter controls, then the stores
        /// panel unless the button interface is in use, then the report area. The report area holds
        /// either the dispersion map, one nested table per result section, or a No Data message.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.AddMarkupContent(0, "<div id=\"iframe-div\"></div>");
            builder.OpenElement(1, "div");
            builder.AddAttribute(2, "class", "rp-main-container");
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "rp-periods-container");
            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "style", "font-size:1.3rem; flex: 1.2;");
            builder.AddContent(10, _pageTitle);
            builder.CloseElement();
            builder.AddMarkupContent(11, "<br>");

            // Reports without custom parameters get a single period selector. Reports with custom
            // parameters draw every parameter, including any date range, inside a form layout with
            // a Run button.
            if (_repParams.Count == 0)
            {
                builder.OpenComponent<ReportPeriods>(12);
                builder.AddAttribute(13, "RunReportAsync", HandleRunReport);
                builder.AddAttribute(14, "PageTitle", _pageTitle);
                builder.AddAttribute(15, "ReportId", PageIndex);
                builder.AddAttribute(16, "IsDataExist", _reportData != null && _reportData.Any());
                builder.AddAttribute(17, "InterfaceId", _interfaceId);
                builder.AddAttribute(18, "FilterDt", _filterDataLists);
                builder.AddAttribute(19, "FilterVal", _filterVal);
                builder.AddAttribute(20, "Filters", _Filters);
                builder.AddAttribute(21, "HasFilter", _rpHasFilter);
                builder.AddAttribute(22, "TypeId", _typeId);
                builder.AddAttribute(23, "PosWeekStartDay", _posWeekStartDay);
                // Keeps _reportPeriodRef pointing at the live period component so payload building
                // and reset can call into it.
                builder.AddComponentReferenceCapture(24, value => _reportPeriodRef = (ReportPeriods)value);
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(25, "div");
                // The keyed div lets RerenderParamsSection force fresh parameter components by
                // changing _paramsSection.
                builder.SetKey(_paramsSection);
                builder.OpenComponent<DevExpress.Blazor.DxFormLayout>(27);
                builder.AddAttribute(28, "CaptionPosition", DevExpress.Blazor.CaptionPosition.Vertical);
                builder.AddAttribute(29, "CssClass", "pb-3");
                builder.AddAttribute(30, "ChildContent", (RenderFragment)(paramsBuilder =>
                {
                    // Parameters are drawn in list order. Each Menu or MenuItem component receives
                    // this page as Container, which is how it registers through AddParamComponent
                    // and reports value changes.
                    foreach (var param in _repParams)
                    {
                        if (param.ParamType == ReportParamEnum.DateRange)
                        {
                            paramsBuilder.OpenComponent<ReportPeriods>(31);
                            paramsBuilder.AddAttribute(32, "RunReportAsync", HandleRunReport);
                            paramsBuilder.AddAttribute(33, "PageTitle", _pageTitle);
                            paramsBuilder.AddAttribute(34, "ReportId", PageIndex);
                            paramsBuilder.AddAttribute(35, "IsDataExist", _reportData != null && _reportData.Any());
                            paramsBuilder.AddAttribute(36, "InterfaceId", _interfaceId);
                            paramsBuilder.AddAttribute(37, "FilterDt", _filterDataLists);
                            paramsBuilder.AddAttribute(38, "FilterVal", _filterVal);
                            paramsBuilder.AddAttribute(39, "Filters", _Filters);
                            paramsBuilder.AddAttribute(40, "HasFilter", _rpHasFilter);
                            paramsBuilder.AddAttribute(41, "TypeId", _typeId);
                            paramsBuilder.AddAttribute(42, "PosWeekStartDay", _posWeekStartDay);
                            paramsBuilder.AddComponentReferenceCapture(43, value => _reportPeriodRef = (ReportPeriods)value);
                            paramsBuilder.CloseComponent();
                        }
                        if (param.ParamType == ReportParamEnum.Menu)
                        {
                            paramsBuilder.OpenComponent<ReportParamMenu>(44);
                            paramsBuilder.AddAttribute(45, "Param", param);
                            paramsBuilder.AddAttribute(46, "Container", this);
                            paramsBuilder.CloseComponent();
                        }
                        if (param.ParamType == ReportParamEnum.MenuItem)
                        {
                            paramsBuilder.OpenComponent<ReportParamMenuItem>(47);
                            paramsBuilder.AddAttribute(48, "Param", param);
                            paramsBuilder.AddAttribute(49, "Container", this);
                            paramsBuilder.CloseComponent();
                        }
                    }

                    paramsBuilder.OpenComponent<DevExpress.Blazor.DxFormLayoutItem>(50);
                    paramsBuilder.AddAttribute(51, "ColSpanMd", 12);
                    paramsBuilder.AddAttribute(52, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
                    {
                        itemBuilder.OpenComponent<DevExpress.Blazor.DxButton>(53);
                        itemBuilder.AddAttribute(54, "RenderStyle", DevExpress.Blazor.ButtonRenderStyle.Primary);
                        itemBuilder.AddAttribute(55, "CssClass", "run-button");
                        // While a run is in progress the play icon is removed and the caption
                        // switches to the running text.
                        itemBuilder.AddAttribute(56, "IconCssClass", !_isRunning ? "icon-play" : "");
                        // _canRun is evaluated only when this fragment renders. The button's
                        // enabled state therefore updates only after a re-render, such as one
                        // triggered by DoStateHasChanged.
                        itemBuilder.AddAttribute(57, "Enabled", _canRun());
                        itemBuilder.AddAttribute(58, "RenderStyleMode", DevExpress.Blazor.ButtonRenderStyleMode.Contained);
                        itemBuilder.AddAttribute(59, "Text", (string)(_isRunning ? _localizer["Report_Running"] : _localizer["Report_Run"]));
                        itemBuilder.AddAttribute(60, "IconPosition", DevExpress.Blazor.ButtonIconPosition.AfterText);
                        // The custom-parameter button goes through RunReportAsync and the payload
                        // builder, not through RunReport, which the period-only selector uses.
                        itemBuilder.AddAttribute(61, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, RunReportAsync));
                        itemBuilder.CloseComponent();
                    }));
                    paramsBuilder.CloseComponent();
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(63, "div");
            builder.AddAttribute(64, "class", "rp-container");

            // The stores panel is left out for the button interface, which is also the case where
            // No Data is suppressed.
            if (_interfaceId != AppConsts.REPORT_PERIOD_INTERFACE_BTN)
            {
                builder.OpenComponent<ReportStores>(66);
                // These callbacks let the panel clear results and reload filter lists when the
                // store selection changes.
                builder.AddAttribute(67, "ClearReportData", EventCallback.Factory.Create<Task>(this, ClearReportData));
                builder.AddAttribute(68, "GetFilterData", EventCallback.Factory.Create<Task>(this, GetFilterData));
                builder.AddAttribute(69, "Filter", _filterFromReport);
                builder.AddAttribute(70, "StoreHierarchies", _storeHierList);
                builder.AddAttribute(71, "StoresListOriginal", _storeList);
                builder.AddAttribute(72, "PosWeekStartType", _posWeekStartDay);
                builder.AddAttribute(73, "DataCount", _dataCount);
                builder.AddAttribute(74, "RunReportAsync", HandleRunReport);
                builder.AddAttribute(75, "Period", _recentPeriod);
                builder.AddAttribute(76, "PosWeekStartTypeChanged", EventCallback.Factory.Create<short>(this, SetWeeklyStartDay));
                builder.AddAttribute(77, "ReportPeriodRef", _reportPeriodRef);
                builder.AddAttribute(78, "IsPosReport", _isPOSReport);
                builder.AddAttribute(79, "Container", this);
                builder.AddAttribute(80, "StoreListKey", _storeListKey);
                // Two-way binding for the POS store. The panel pushes its choice back here, and
                // RunReport and GetFilterData read it.
                builder.AddAttribute(81, "StoreListKeyChanged", EventCallback.Factory.Create<StoreDTOList>(this, value => _storeListKey = value));
                builder.AddComponentReferenceCapture(82, value => _reportStoresRef = (ReportStores)value);
                builder.CloseComponent();
            }

            builder.OpenElement(83, "div");
            builder.AddAttribute(84, "class", "rp-report");
            // Keyed so that _resetReportAsync can drop all rendered tables at once by renewing the
            // Guid.
            builder.SetKey(_reportDataDivKey);

            if (PageIndex == 150087)//dispersion map
            {
                builder.OpenComponent<DisperasionMap>(86);
                builder.AddAttribute(87, "Store", _storeListKey);
                builder.AddAttribute(88, "DelAreas", _areaMapDisperssion);
                builder.CloseComponent();
            }
            else if (_reportData != null && _reportData.Count > 0)
            {
                // firstCol is 1 when the section groups on its first column, so detail and total
                // rows skip c1. It is not reset after the last section, so the footer loop below
                // uses the value left by the row loop.
                int firstCol = 0;
                string? cellValue = string.Empty;
                string alignStyle = string.Empty;

                builder.OpenElement(89, "div");
                builder.AddAttribute(90, "id", "report-data");
                builder.AddAttribute(91, "style", "padding:.625rem;");
                builder.OpenElement(93, "table");
                builder.AddAttribute(94, "id", "report_tbl");
                builder.AddAttribute(95, "style", "width:100%;  padding :.625rem; box-shadow: 0px 0px 9px 0px rgba(0,0,0,0.5);");

                builder.OpenElement(97, "tr");
                builder.OpenElement(99, "td");
                builder.AddAttribute(100, "style", "padding-left:.625rem;padding-right:.625rem; padding-top: .9375rem;");
                builder.OpenElement(102, "table");
                builder.AddAttribute(103, "style", "width:100%;");

                // Header band above all sections. The store name and address only have content for
                // POS reports, and the right cell shows the run timestamp built in RunReport.
                builder.OpenElement(105, "tr");
                builder.OpenElement(107, "th");
                builder.AddAttribute(108, "style", "width:25%;text-align:left");
                builder.AddContent(110, StringToHtml(_rpStoreName));
                builder.CloseElement();
                builder.OpenElement(112, "th");
                builder.AddAttribute(113, "class", "report_title");
                builder.AddContent(115, _reportTitle);
                builder.CloseElement();
                builder.OpenComponent<ReportContextMenu>(117);
                builder.AddAttribute(118, "PageTitle", _pageTitle);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(120, "tr");
                builder.OpenElement(122, "th");
                builder.AddAttribute(123, "style", "width:25%;text-align:left");
                builder.AddContent(125, StringToHtml(_rpStoreAddress));
                builder.CloseElement();
                builder.OpenElement(127, "th");
                // For interfaces that need no period, the period text is hidden but still takes
                // its half of the width.
                builder.AddAttribute(128, "style", TitlePeriodStyle());
                builder.AddContent(130, _filterPeriod);
                builder.CloseElement();
                builder.OpenElement(132, "th");
                builder.AddAttribute(133, "style", "width:25%; text-align:right;");
                builder.AddContent(135, StringToHtml(_todayDate ?? string.Empty));
                builder.CloseElement();
                builder.CloseElement();

                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                // Each result section becomes its own inner table inside a row of the outer table,
                // with an optional caption, header rows, body, and footer.
                foreach (var f in _reportData)
                {
                    firstCol = 0;
                    if (f.Data != null)
                    {
                        // Rebuilds _dicData from this section's rows. Every body cell below reads
                        // from it, and when a section has null Data the previous section's rows
                        // stay in place.
                        DynamicToDict(f.Data.ToList());
                    }

                    builder.OpenElement(136, "tr");
                    builder.OpenElement(138, "td");
                    builder.AddAttribute(139, "style");
                    builder.OpenElement(141, "table");
                    builder.AddAttribute(142, "class", "rp-table");
                    builder.AddAttribute(143, "style", "width:100%;");

                    if (!string.IsNullOrEmpty(f.Title))
                    {
                        builder.OpenElement(145, "caption");
                        builder.AddContent(147, f.Title);
                        builder.CloseElement();
                    }

                    if (f.Headers != null)
                    {
                        builder.OpenElement(148, "thead");
                        builder.AddAttribute(149, "style", "position:sticky; top:0; z-index: 1;");
                        for (int i = 0; i < f.Headers.Count; i++)
                        {
                            var headerIndex = 0;
                            builder.OpenElement(151, "tr");
                            // Only headers with GroupCol 0 are drawn. The first cell of each
                            // header row gets the sticky first-column class.
                            foreach (var h in f.Headers[i])
                            {
                                var headerClass = headerIndex == 0 ? "rh-stickes-first" : "rp-header";
                                headerIndex++;

                                // A header with a SortBy key becomes clickable and sorts every
                                // section by that key.
                                if (h.GroupCol == 0 && !string.IsNullOrEmpty(h.SortBy))
                                {
                                    builder.OpenElement(153, "th");
                                    builder.AddAttribute(154, "class", headerClass);
                                    builder.AddAttribute(155, "colspan", h.ColSpan);
                                    builder.AddAttribute<MouseEventArgs>(156, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => SortTable(h.SortBy)));
                                    builder.AddAttribute(157, "style", GetTextAlign(h.Align));
                                    builder.AddContent(159, StringToHtml(h.HText ?? string.Empty));
                                    builder.CloseElement();
                                }
                                else if (h.GroupCol == 0)
                                {
                                    builder.OpenElement(160, "th");
                                    builder.AddAttribute(161, "scope", "col");
                                    builder.AddAttribute(162, "colspan", h.ColSpan);
                                    builder.AddAttribute(163, "class", headerClass);
                                    builder.AddAttribute(164, "style", GetTextAlign(h.Align));
                                    builder.AddContent(166, StringToHtml(h.HText ?? string.Empty));
                                    builder.CloseElement();
                                }
                            }
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }

                    // Body rows. Column positions come from the order the row dictionary
                    // enumerates its keys, matched by index to f.Style, so Style entries must
                    // follow the same column order as the JSON properties.
                    if (_dicData != null)
                    {
                        // Group state for this section. hasGroupTotals turns on the first time a
                        // column with TGC 1 is summed and stays on for the rest of the section.
                        int rowIndex = 0;
                        string? currentGroup = string.Empty;
                        bool hasGroupTotals = false;
                        string totalText = "";

                        builder.OpenElement(167, "tbody");
                        for (int row = 0; row < _dicData.Count; row++)
                        {
                            rowIndex = row;
                            // Grouping mode: c1 holds the group key. A totals row closes the
                            // previous group and a spanning header row opens the new one. For rows
                            // with c1 values A, A, B and one TGC column, the output is: header A,
                            // row, row, totals of A, header B, row, and then the final totals of B
                            // after the loop.
                            if (f.Style[0].GroupCol == 1)
                            {
                                firstCol = 1;
                                _dicData[rowIndex].TryGetValue("c1", out cellValue);
                                // An empty c1 never starts a new group, so such rows stay under
                                // the current group.
                                if (!string.IsNullOrEmpty(cellValue) && cellValue != currentGroup)
                                {
                                    if (hasGroupTotals)
                                    {
                                        builder.OpenElement(169, "tr");
                                        for (int col = firstCol; col < _dicData[rowIndex].Count; col++)
                                        {
                                            // A column with TT text shows that fixed text in the
                                            // totals row. Otherwise the column shows its running
                                            // ColTotal if TGC is 1, or stays blank.
                                            if (!string.IsNullOrWhiteSpace(f.Style[col].TT))
                                            {
                                                alignStyle = GetTextAlign(f.Style[col].Align);
                                                builder.OpenElement(171, "td");
                                                builder.AddAttribute(172, "class", "total");
                                                builder.AddAttribute(173, "style", alignStyle);
                                                builder.AddContent(175, FormatData(f.Style[col].TT, f.Style[col].Format, f.Style[col].Link));
                                                builder.CloseElement();
                                            }
                                            else
                                            {
                                                totalText = f.Style[col].TGC == 1 ? FormatData(f.Style[col].ColTotal.ToString(), f.Style[col].Format, f.Style[col].Link) : "";
                                                alignStyle = GetTextAlign(f.Style[col].Align);
                                                builder.OpenElement(176, "td");
                                                builder.AddAttribute(177, "class", "total");
                                                builder.AddAttribute(178, "style", alignStyle);
                                                builder.AddContent(180, totalText);
                                                builder.CloseElement();
                                                // The running total is reset as soon as it is
                                                // printed, so the next group sums from zero.
                                                // ColTotal lives on the shared Style object, so the
                                                // same reset keeps totals from carrying across
                                                // renders.
                                                f.Style[col].ColTotal = 0;
                                            }
                                        }
                                        builder.CloseElement();
                                    }

                                    alignStyle = GetTextAlign(f.Style[0].Align);
                                    currentGroup = cellValue;
                                    builder.OpenElement(181, "tr");
                                    builder.OpenElement(183, "td");
                                    builder.AddAttribute(184, "class", "inlineGroup");
                                    builder.AddAttribute(185, "style", "padding-top:12px;" + alignStyle);
                                    // Spans the row's column count minus the skipped c1 column.
                                    builder.AddAttribute(186, "colspan", _dicData[rowIndex].Count - 1);
                                    builder.AddContent(188, StringToHtml(currentGroup));
                                    builder.CloseElement();
                                    builder.CloseElement();
                                }
                            }

                            builder.OpenElement(189, "tr");
                            for (int col = firstCol; col < _dicData[row].Count; col++)
                            {
                                // The key is read by position, so "c3" for example ends up in the
                                // third cell regardless of its name.
                                var key = _dicData[row].ElementAt(col).Key;
                                _dicData[row].TryGetValue(key, out cellValue);
                                // A value that does not parse as a number leaves number at 0. Such
                                // values add nothing to totals and are never colored red.
                                bool isNumber = decimal.TryParse(cellValue, out decimal number);
                                // The raw value is parsed before formatting. Negative detection
                                // and totals therefore use the unformatted number.
                                cellValue = FormatData(cellValue, f.Style[col].Format, f.Style[col].Link);
                                alignStyle = GetTextAlign(f.Style[col].Align);
                                string cellClass = col == 0 ? "rp-tdSticks td_text" : "td_text";
                                string colorStyle = "";
                                if (f.Style[col].TGC == 1)
                                {
                                    hasGroupTotals = true;
                                    f.Style[col].ColTotal += number;
                                }
                                if (isNumber && number < 0)
                                {
                                    colorStyle = "color:red;";
                                }
                                builder.OpenElement(191, "td");
                                builder.AddAttribute(192, "class", cellClass);
                                builder.AddAttribute(193, "style", colorStyle + " " + alignStyle);
                                builder.AddContent(195, StringToHtml(cellValue));
                                builder.CloseElement();
                            }
                            builder.CloseElement();
                        }

                        // Closes the last group. Without this, the final group would have no
                        // totals row.
                        if (f.Style[0].GroupCol == 1 && hasGroupTotals)
                        {
                            builder.OpenElement(196, "tr");
                            for (int col = firstCol; col < _dicData[rowIndex].Count; col++)
                            {
                                if (!string.IsNullOrWhiteSpace(f.Style[col].TT))
                                {
                                    alignStyle = GetTextAlign(f.Style[col].Align);
                                    builder.OpenElement(198, "td");
                                    builder.AddAttribute(199, "class", "total");
                                    builder.AddAttribute(200, "style", alignStyle);
                                    builder.AddContent(202, FormatData(f.Style[col].TT, f.Style[col].Format, f.Style[col].Link));
                                    builder.CloseElement();
                                }
                                else
                                {
                                    totalText = f.Style[col].TGC == 1 ? FormatData(f.Style[col].ColTotal.ToString(), f.Style[col].Format, f.Style[col].Link) : "";
                                    alignStyle = GetTextAlign(f.Style[col].Align);
                                    builder.OpenElement(203, "td");
                                    builder.AddAttribute(204, "class", "total");
                                    builder.AddAttribute(205, "style", alignStyle);
                                    builder.AddContent(207, totalText);
                                    builder.CloseElement();
                                    f.Style[col].ColTotal = 0;
                                }
                            }
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }

                    // Only the first footer row is drawn. Its keys are looked up as "c1", "c2",
                    // and so on from firstCol, and each key is matched to the Style entry at the
                    // same index.
                    if (f.Footer != null && f.Footer.Count > 0)
                    {
                        builder.OpenElement(208, "tfoot");
                        builder.OpenElement(210, "tr");
                        builder.AddAttribute(211, "class", "total");
                        if (f.Footer[0] != null)
                        {
                            for (int col = firstCol; col < f.Footer[0].Count; col++)
                            {
                                f.Footer[0].TryGetValue($"c{col + 1}", out cellValue);
                                bool isNumber = decimal.TryParse(cellValue, out decimal number);
                                cellValue = FormatData(cellValue, f.Style[col].Format, f.Style[col].Link);
                                alignStyle = GetTextAlign(f.Style[col].Align);
                                string colorStyle = "";
                                if (isNumber && number < 0)
                                {
                                    colorStyle = "color:red;";
                                }
                                string footerClass = col == 0 ? "tt-stickes-first" : "total";
                                builder.OpenElement(213, "td");
                                builder.AddAttribute(214, "class", footerClass);
                                builder.AddAttribute(215, "style", colorStyle + " " + alignStyle);
                                builder.AddContent(217, StringToHtml(cellValue));
                                builder.CloseElement();
                            }
                        }
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }
            else if (_interfaceId != AppConsts.REPORT_PERIOD_INTERFACE_BTN)
            {
                // Shown whenever there are no rows, including before the first run. It is skipped
                // for the button interface, whose runs only download a file.
                builder.AddMarkupContent(218, "<div class=\"rp-content\">No Data</div>");
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Inline styles for the content padding, table cells, play icon and run button. They
            // are emitted last, as part of the component's own markup.
            builder.AddMarkupContent(220, "<style>\r\n    #contentDiv {\r\n        padding: 0 !important;\r\n    }\r\n\r\n    .td_text{\r\n        border: none;\r\n        margin: 0 3px;\r\n        white-space: nowrap;\r\n        position: relative;\r\n        z-index: 3;\r\n    }\r\n\r\n    .icon-play {\r\n        background-image: url('images/TempImg/play_arrow_white.svg');\r\n        background-size: contain;\r\n        background-repeat: no-repeat;\r\n        width: 1.75rem;\r\n        height: 1.75rem;\r\n    }\r\n\r\n    .run-button {\r\n        height: 2.5rem;\r\n        width: 10rem;\r\n        font-size: 1.1rem;\r\n    }\r\n\r\n</style>");
        }


        /// <summary>
        /// Loads the report catalog, hierarchies and permitted stores once. The stores are ordered
        /// by StoreCode for the panel. The JavaScript height listener is registered once the data
        /// is loaded; an ApiException from any earlier step skips that registration and goes to the
        /// handler.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {

            try
            {
                AppState.InProgress = true;
                _reportGroupDTO = (await _reportRepo.GetReports()).ToList();

                _storeHierList = await _storeHierRepo.GetStoreHierarchiesAsync();

                var storeList = await _storeRepo.GetStoresPermsAsync();
                _storeList = storeList.OrderBy(x => x.StoreCode).ToList();

                await jsRuntime.InvokeVoidAsync("addReportHeightListener");
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        /// <summary>
        /// Runs on every parameter set, such as navigation to another report index. It clears
        /// parameter registrations, loads the report metadata and filters, and resolves the title,
        /// POS flag and interface from the catalog. Then it either resets for custom parameters,
        /// re-runs with the last period when the report type matches, or resets the page.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            try
            {
                AppState.InProgress = true;
                // Must happen before the new report's parameters render, so components of the
                // previous report do not linger in _repParamComponents.
                RerenderParamsSection();
                var isSameReportType = false;
                var isPosChanged = false;
                _reportDTO = await _reportRepo.GetReport(PageIndex);
                _rpHasFilter = _reportDTO?.HasFilter ?? false;
                _typeId = _reportDTO?.TypeId;
                // Taken from the current POS store before GetFilterData runs. GetFilterData
                // recomputes it the same way when it fetches filters.
                _storeKey = _storeListKey?.StoreKey ?? string.Empty;
                await GetFilterData();
                var selectedStores = new List<TreeDataItem>();
                if (_reportGroupDTO is not null)
                {
                    // A group id can also be a route target. In that case its title and POS flag
                    // apply and the interface falls back to the default, unless a report with the
                    // same id is found below and overrides them.
                    var reportGroup = _reportGroupDTO.FirstOrDefault(x => x.Id == PageIndex);
                    if (reportGroup is not null)
                    {
                        _pageTitle = Shared.Localizer.Localize(reportGroup.LocalizedName, AppState.Culture);
                        isSameReportType = _isPOSReport == reportGroup.IsPos;
                        isPosChanged = _isPOSReport && !reportGroup.IsPos;
                        _isPOSReport = reportGroup.IsPos;
                        _interfaceId = AppConsts.REPORT_PERIOD_INTERFACE_DEFAULT;
                    }

                    foreach (var reports in _reportGroupDTO.Select(x => x.Reports))
                    {
                        if (reports != null)
                        {
                            var report = reports.FirstOrDefault(x => x.Id == PageIndex);
                            if (report is not null)
                            {
                                _pageTitle = Shared.Localizer.Localize(report.LocalizedName, AppState.Culture);
                                // Compares against the values from the previous report. The report
                                // counts as the same type when the POS flag matches and either the
                                // new report has neither an interface id nor POS, or the interface
                                // id equals the previous one. For example, moving between two
                                // non-POS reports without interface ids keeps the type, so the
                                // last period is re-run.
                                isSameReportType = _isPOSReport == report.IsPos && (!(report.InterfaceId.HasValue || report.IsPos) || _interfaceId == report.InterfaceId);
                                isPosChanged = _isPOSReport && !report.IsPos;
                                _isPOSReport = report.IsPos;
                                // Reports without their own interface id use the default period
                                // interface.
                                _interfaceId = (int)(report.InterfaceId.HasValue ? report.InterfaceId : AppConsts.REPORT_PERIOD_INTERFACE_DEFAULT);
                                // Invalid or empty parameter JSON yields an empty list, so such a
                                // report falls back to the plain period selector.
                                _repParams = string.IsNullOrEmpty(report.Params) ? new List<ReportParameter>() : GetReportParams(report.Params);
                                if (_repParams.Any())
                                {
                                    // Custom-parameter reports never re-run automatically. They
                                    // are reset, and the user must press Run.
                                    await _resetReportAsync(false);
                                    return;
                                }
                            }
                        }
                    }
                }

                // Automatic re-run only when a previous period exists and the type matches. It
                // also requires the POS store, or at least one tree store, to be chosen and all
                // parameter components to report a value.
                if (_recentPeriod is not null && isSameReportType)
                {
                    if (_reportStoresRef is not null)
                    {
                        selectedStores = _reportStoresRef.GetSelectedStores();
                    }
                    if ((_isPOSReport && _storeListKey is not null || !_isPOSReport && selectedStores.Any()) && _paramsOk())
                    {
                        await RunReport(_recentPeriod.StartDate, _recentPeriod.EndDate, _recentPeriod, _filterFromReport != null ? _filterFromReport : string.Empty, null);
                    }
                }

                // isPosChanged is true only when moving from a POS report to a non-POS one; it
                // lets the reset refilter the hierarchy tree.
                if (!isSameReportType)
                {                   
                    await _resetReportAsync(isPosChanged);
                }
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {

                AppState.InProgress = false;
            }

        }
        /// <summary>
        /// Deserializes the report's parameter list. Invalid JSON and a literal null both produce
        /// an empty list instead of an exception.
        /// </summary>
        private static List<ReportParameter> GetReportParams(string jsonStr)
        {
            var parameters = new List<ReportParameter>();

            try
            {
                parameters = JsonConvert.DeserializeObject<List<ReportParameter>>(jsonStr);
            }
            catch
            {
                // Don't do anything, parameters will be empty
            }

            return parameters is null ? new List<ReportParameter>() : parameters;
        }


        private bool _isRunning;

        /// <summary>
        /// Enables the custom-parameter Run button only when no run is in progress and every
        /// requirement in _paramsOk holds.
        /// </summary>
        private bool _canRun()
        {
            return !_isRunning && _paramsOk();
        }

        /// <summary>
        /// Stores count as fine when no stores panel is rendered. All over an empty component list
        /// returns true, so a report without custom parameters passes on stores alone.
        /// </summary>
        private bool _paramsOk()
        {
            var storesOk = true;
            if (_reportStoresRef is not null)
            {
                storesOk = _reportStoresRef.GetSelectedStores().Any();
            }

            var paramsOk = _repParamComponents.All(x => x.IsParameterSet());

            return storesOk && paramsOk;
        }



        /// <summary>
        /// Builds the request for the custom-parameter path. It takes the period from the period
        /// component, the store ids from the tree selection, and one entry per registered parameter
        /// component.
        /// </summary>
        private ReportRequest _getReportParamsPayload()
        {
            var payload = new ReportRequest()
            {
                ReportId = PageIndex,
                StoreKeys = new List<string>(),
                CultureCode = appState.Culture,
                OrderTypeId = "",
                StoreIds = new List<int>(),
                IsPos = _isPOSReport
            };

            // Without a period component, or when it returns no period, the date fields of the
            // payload stay unset.
            if (_reportPeriodRef is not null)
            {
                var repPeriod = _reportPeriodRef.GetReportPeriod();

                if (repPeriod is not null)
                {
                    // Both date pairs get the same values. "/" in the format string is the current
                    // culture's date separator, the same culture GetSelectedFilterPeriod parses
                    // with.
                    payload.StartDate1 = repPeriod.StartDate.ToString("MM/dd/yyyy");
                    payload.StartDate2 = payload.StartDate1;

                    payload.EndDate1 = repPeriod.EndDate.ToString("MM/dd/yyyy");
                    payload.EndDate2 = payload.EndDate1;

                    payload.PeriodNum = repPeriod.PeriodNumber;
                    payload.PeriodState = (int)repPeriod.PeriodState;
                }
            }

            if (_reportStoresRef is not null)
            {
                payload.StoreKeys = _reportStoresRef.GetSelectedStores().Select(store => store.Id).ToList();
            }

            // ExpandoObject is used as a dictionary so each parameter becomes a named property of
            // the serialized payload. Two components with the same parameter name would make Add
            // throw.
            IDictionary<string, object?> customParams = new ExpandoObject();
            foreach (var component in _repParamComponents)
            {
                customParams.Add(component.GetParameterName(), component.GetParameterValue());
            }
            payload.CustomParams = customParams;

            return payload;
        }

        /// <summary>
        /// Public so parameter components holding this page as Container can request a re-render
        /// after their values change.
        /// </summary>
        public void DoStateHasChanged()
        {
            this.StateHasChanged();
        }

        /// <summary>
        /// Fetches one result and updates the title, sections, row count, timestamp and period
        /// text. This mirrors what RunReport does after its own request.
        /// </summary>
        private async Task GetReportDataAsync(ReportRequest payload)
        {
            var reportSP = await _reportRepo.GetReport(payload);

            _reportTitle = reportSP?.Report?.Name;
            _reportData = reportSP?.Report?.Reports;
          
            // Counts rows across all sections. Sections with null Data are skipped, and a null
            // result gives 0.
            _dataCount = _reportData?.Where(report => report.Data != null)
                .SelectMany(report => report.Data ?? new List<object>())
                .Count() ?? 0;

            // The date and time are joined with "<br>" because the header cell renders this string
            // as markup.
            _todayDate = DateTime.Now.Date.ToString("MM/dd/yyyy") + "<br>" + DateTime.Now.ToString("hh:mm:ss tt");
            _filterPeriod = GetSelectedFilterPeriod(payload.StartDate1, payload.EndDate1);
            _ActiveSortColumn = string.Empty;
        }

        /// <summary>
        /// Handler of the custom-parameter Run button. _isRunning disables the button and swaps its
        /// caption until the request ends.
        /// </summary>
        private async Task RunReportAsync()
        {

            _isRunning = true;
            try
            {
                AppState.InProgress = true;

                var payload = _getReportParamsPayload();

                await GetReportDataAsync(payload);

            }
            catch (ApiException ex)
            {

                apiExHandler.HandleApiException(ex);
            }
            finally
            {

                AppState.InProgress = false;


                // Reset in finally, so a failed request does not leave the button disabled.
                _isRunning = false;
            }
        }

        /// <summary>
        /// Broadcasts a parameter change to every registered component in turn, the sender
        /// included. Each component can then update itself, for example a dependent menu reloading
        /// its items.
        /// </summary>
        public async Task NotifyParamValueChangedAsync(ReportParamEnum param, object? value)
        {
            foreach (var paramComponent in _repParamComponents)
            {
                await paramComponent.ReportParameterChangedAsync(param, value);
            }
        }

        /// <summary>
        /// Registrations accumulate until RerenderParamsSection clears them. Every component in the
        /// list must report a value before the report can run.
        /// </summary>
        public void AddParamComponent(IReportParameterComponent component)
        {
            _repParamComponents.Add(component);
        }

        /// <summary>
        /// After each render except the first, the stores panel is told to re-evaluate its
        /// selection. This keeps its state in step with the latest parameters.
        /// </summary>
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (!firstRender && _reportStoresRef is not null)
            {
                await _reportStoresRef.SelectedStoresChangedAsync();
            }
        }

        private List<ReportParameter> _repParams = new List<ReportParameter>();
        private List<IReportParameterComponent> _repParamComponents = new List<IReportParameterComponent>();

        /// <summary>
        /// Clears registrations and renews the section key. The keyed div is then rebuilt, and new
        /// parameter components register again.
        /// </summary>
        private void RerenderParamsSection()
        {
            _repParamComponents.Clear();
            _paramsSection = Guid.NewGuid();
        }

        /// <summary>
        /// Returns the page to a blank state for a new report. It clears the button highlight
        /// through JavaScript, empties the data, resets the period component, forgets the last
        /// period and filter, and rebuilds the report area. posToCloudRP refilters the hierarchy
        /// tree when leaving a POS report, but only if the panel has an initial hierarchy store.
        /// </summary>
        private async Task _resetReportAsync(bool posToCloudRP)
        {
            await jsRuntime.InvokeVoidAsync("removeBtnActiveClass");
            _reportData = null;

            if (_reportPeriodRef is not null)
            {
                _reportPeriodRef.SetDateSelectorFalse();
                _reportPeriodRef.SetBoxStateToZero();
            }

            if (posToCloudRP && _reportStoresRef is not null && !string.IsNullOrEmpty(_reportStoresRef.GetInitialHierStoreId()))
            {
                await _reportStoresRef.FilterHierItemsByText(!string.IsNullOrEmpty(_reportStoresRef.GetSearchTextHier()));

            }

            _recentPeriod = null;
            _filterFromReport = string.Empty;
            _posWeekStartDay = 1;
            // The new key discards the rendered tables and the dispersion map, so no stale output
            // survives the report change.
            _reportDataDivKey = Guid.NewGuid();
        }

        /// <summary>
        /// A new callback is created on each read. It forwards the period component's arguments to
        /// RunReport.
        /// </summary>
        private EventCallback<RunReportEventArgs> HandleRunReport => EventCallback.Factory.Create<RunReportEventArgs>(this, async (args) =>
        {
            await RunReport(args.StartDate, args.EndDate, args.ReportPeriod, args.Filter, args.RequiredFilterId);
        });

        /// <summary>
        /// Runs a report for the period and filter from the period selector or an automatic re-run.
        /// It checks store selection, builds the request, and fetches either table data or
        /// dispersion-map data. It then records the period and filter for later re-runs and, for
        /// button interfaces, turns the result into a CSV download.
        /// </summary>
        private async Task RunReport(DateTime startDate, DateTime endDate, ReportPeriod period, string filter = "0", int? requiredFilterId = null)
        {

            AppState.InProgress = true;

            List<string>? storeKeys = null;
            // Read before the try block, so a missing stores panel simply leaves the selection
            // null. For a non-POS report that then raises the missing-store message.
            List<TreeDataItem>? selectedStores = _reportStoresRef?.GetSelectedStores();

            try
            {
                string storekey = (_storeListKey is not null) ? _storeListKey.StoreKey : null;
                // The name and address header is filled only when a POS store is chosen and the
                // report metadata marks the report as POS; otherwise both cells are empty.
                _rpStoreName = _storeListKey is not null && (_reportDTO is not null && _reportDTO.IsPos) ? _storeListKey.Name + " - " + _storeListKey.StoreCode : string.Empty;
                _rpStoreAddress = _storeListKey is not null && (_reportDTO is not null && _reportDTO.IsPos) ? _storeListKey.Address1 + "<br>" + _storeListKey.City + ", " + _storeListKey.State + " " + _storeListKey.Zip : string.Empty;

                // Non-POS reports send every selected tree item id. POS reports send the single
                // chosen store key, or an empty string when that store has no key.
                if (!_isPOSReport)
                {
                    if (selectedStores is not null && selectedStores.Any())
                    {
                        storeKeys = selectedStores.Select(store => store.Id).ToList();
                    }
                    else
                    {
                        // Throwing here skips the request entirely. The catch block below shows
                        // the localized message in a dialog.
                        throw new MissingStoreException(ResourceLocalizer["Report_Store_Hierarchy_Required_Message"]);
                    }
                }
                else
                {
                    if (_storeListKey is not null)
                    {
                        storeKeys = new List<string>();
                        storeKeys.Add(storekey != null ? storekey : string.Empty);
                    }
                    else
                    {
                        throw new MissingStoreException(ResourceLocalizer["Report_Store_Required_Message"]);
                    }
                }

                // Clearing and re-rendering before the request removes the previous tables while
                // the new data loads.
                _reportData = null;
                this.StateHasChanged();
                var req = new ReportRequest
                {
                    ReportId = PageIndex != null ? PageIndex : 1,
                    StoreKeys = storeKeys,
                    StartDate1 = startDate.ToString("MM/dd/yyyy"),
                    EndDate1 = endDate.ToString("MM/dd/yyyy"),                    
                    StartDate2 = startDate.ToString("MM/dd/yyyy"),
                    EndDate2 = endDate.ToString("MM/dd/yyyy"),
                    CultureCode = appState.Culture,
                    Filter = filter,
                    OrderTypeId = "",
                    PeriodState = (int)period.PeriodState,
                    PeriodNum = period.PeriodNumber,
                    StoreIds = new List<int>(),
                    IsPos = _isPOSReport

                };

                // The dispersion-map report fills only its payload string and leaves _reportData
                // null. The report area renders the map component for that id regardless of data.
                if (PageIndex == 150087)//dispersion map
                {
                    _areaMapDisperssion = await _reportRepo.GetDMReport(req);
                }
                else
                {
                    var reportSP = await _reportRepo.GetReport(req);

                    _reportTitle = reportSP?.Report?.Name;
                    _reportData = reportSP?.Report?.Reports;
                    _dataCount = _reportData?.Where(report => report.Data != null)
                        .SelectMany(report => report.Data ?? new List<object>())
                        .Count() ?? 0;
                }

                _todayDate = DateTime.Now.Date.ToString("MM/dd/yyyy") + "<br>" + DateTime.Now.ToString("hh:mm:ss tt");

                _filterPeriod = GetSelectedFilterPeriod(req.StartDate1, req.EndDate1);

                _ActiveSortColumn = string.Empty;

                // Stored only after a successful request, so OnParametersSetAsync re-runs with the
                // last period that worked.
                _recentPeriod = period;

                _filterFromReport = filter;

                // Button interfaces export instead of display. Data is cleared after the download,
                // so no table is shown.
                if (_interfaceId == AppConsts.REPORT_PERIOD_INTERFACE_BTN || _interfaceId == AppConsts.REPORT_PERIOD_INTERFACE_DEFAULT_BTN)
                {
                    await GenerateAndDownloadCSVAsync();
                    _reportData = null;
                }

            }
            catch (MissingStoreException ex)
            {
                // The dialog has a single primary Close button with an empty callback.
                appState.MainLayout.MessageBox("Error", ex.Message, new List<Components.MessageBox.MessageBoxButtonArgs>() { new Components.MessageBox.MessageBoxButtonArgs(){
                    Caption = ResourceLocalizer["Close"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }}, true);

                storeKeys = new List<string>();
            }
            catch (ApiException ex)
            {

                apiExHandler.HandleApiException(ex);
            }
            finally
            {

                AppState.InProgress = false;
            }
            // Re-renders after both success and failure, so the new data, the cleared data, or the
            // dialog state appears.
            this.StateHasChanged();
        }

        /// <summary>
        /// Streams the current sections to a browser download in chunks. Each section writes its
        /// header captions, then its rows, then its footer rows, followed by a line break. The text
        /// is flushed to JavaScript every 1000 cells and once at the end, before the file is saved.
        /// </summary>
        private async Task GenerateAndDownloadCSVAsync()
        {
            if (_interfaceId == AppConsts.REPORT_PERIOD_INTERFACE_BTN || _interfaceId == AppConsts.REPORT_PERIOD_INTERFACE_DEFAULT_BTN)
            {
                StringBuilder rawText = new StringBuilder();
                // A null result ends without calling the download script, so no file is produced.
                if (_reportData is null)
                {
                    return;
                }
                int chunkSize = 1000;

                foreach (var rd in _reportData)
                {
                    if (rd != null)
                    {

                        // All header rows of a section are written as consecutive cells, without
                        // line breaks between them.
                        foreach (var rHeader in rd.Headers ?? new())
                        {
                            foreach (var header in rHeader)
                            {
                                rawText.Append(CsvCell(header.HText));//add header to csv
                            }
                        }

                        if (rd.Data is not null)
                        {
                            // Reuses the render conversion. _dicData is overwritten here, so this
                            // section's rows replace whatever the table last drew.
                            DynamicToDict(rd.Data.ToList());//serialize value


                            if (_dicData is not null)
                            {
                                var count = 0;

                                foreach (var d in _dicData)
                                {
                                    foreach (KeyValuePair<string, string> keyValue in d)
                                    {

                                        // A new line starts at each "c1" cell. Rows and footer
                                        // rows therefore begin on their own line only when their
                                        // first key is c1.
                                        if (keyValue.Key == "c1")
                                        {
                                            rawText.Append("\n" + CsvCell(keyValue.Value));//add value to csv
                                        }
                                        else
                                        {
                                            rawText.Append(CsvCell(keyValue.Value));//add value to csv
                                        }


                                        // Counts cells, not rows. With 20 columns, for example, a
                                        // flush happens every 50 rows.
                                        count++;

                                        if (count % chunkSize == 0)
                                        {
                                            await AppendCSVContentToDownload(rawText.ToString());
                                            rawText.Clear();
                                        }
                                    }
                                }

                                if (rd.Footer != null && rd.Footer.Any())
                                {
                                    foreach (var rFooter in rd.Footer)
                                    {
                                        foreach (KeyValuePair<string, string> keyValue in rFooter)
                                        {
                                            if (keyValue.Key == "c1")
                                            {
                                                rawText.Append("\n" + CsvCell(keyValue.Value));//add value to csv
                                            }
                                            else
                                            {
                                                rawText.Append(CsvCell(keyValue.Value));//add value to csv
                                            }
                                        }
                                    }
                                }

                                rawText.AppendLine();
                            }
                        }
                    }
                }
                // Sends the remaining text, then asks the script to save everything appended so
                // far as one file.
                await AppendCSVContentToDownload(rawText.ToString());//append result (csv download)
                await DownloadCSVFile();
            }
        }


        /// <summary>
        /// One CSV cell and its separating comma: the value in quotes, with each quote inside it doubled.
        /// </summary>
        private static string CsvCell(string? value) => $"\"{value?.Replace("\"", "\"\"")}\",";

        /// <summary>
        /// appends the csv as streaming download 
        /// reduces load from string
        /// base64 is favorable if it will be sent back to server
        /// just like an attachment 
        /// </summary>
        /// <param name="csvContent"></param>
        /// <returns></returns>
        private async Task AppendCSVContentToDownload(string csvContent)
        {
            // The JavaScript side accumulates these chunks until DownloadCSVFile is called.
            await jsRuntime.InvokeVoidAsync("appendCSVContentToDownload", csvContent);
        }

        private async Task DownloadCSVFile()
        {
            // The file name is the page title plus the current time, formatted with the default
            // DateTime conversion of the current culture.
            await jsRuntime.InvokeVoidAsync("downloadCSVFile", $"{_pageTitle} Report {DateTime.Now}");
        }

        /// <summary>
        /// Reloads the filter lists when the report has filters. They depend on the chosen POS
        /// store, which is why the stores panel also receives this method as a callback. Any
        /// non-null report metadata triggers a re-render, even when no filters are fetched.
        /// </summary>
        private async Task GetFilterData()
        {
            if (_reportDTO is not null)
            {
                // check if true
                if (_reportDTO.HasFilter)
                {
                    if (_reportDTO?.Filters?.Filters != null && _reportDTO.Filters.Filters.Any())
                    {
                        // Without a chosen POS store the filters are requested with an empty store
                        // key.
                        _storeKey = _storeListKey is not null ? _storeListKey.StoreKey : string.Empty;
                        _filterDataLists = await _reportRepo.GetFilters(_storeKey, _reportDTO.Id, appState.Culture);
                        _Filters = _reportDTO.Filters.Filters;
                        // A fresh dictionary drops any filter values picked for the previous
                        // lists.
                        _filterVal = new Dictionary<string, int>();
                    }
                }

                this.StateHasChanged();
            }
        }

        /// <summary>
        /// Builds the period text shown in the header, for example the abbreviated day name, then
        /// "start to end". It returns empty when either date is null or when the start date is
        /// today.
        /// </summary>
        private string GetSelectedFilterPeriod(string startDate, string endDate)
        {
            string selected = string.Empty;
            if (startDate != null && endDate != null)
            {
                // Parses with the same "MM/dd/yyyy" pattern and current culture that produced the
                // request strings.
                var start = DateTime.ParseExact(startDate, "MM/dd/yyyy", CultureInfo.CurrentCulture);
                if (start != DateTime.Today)
                {
                    var startDayName = start.ToString("ddd");
                    selected = $"{startDayName} {startDate} to {endDate}";
                }
            }
            return selected;
        }

        /// <summary>
        /// Turns a raw cell value into display text using the column's format code. Empty values
        /// become empty text, and a missing format returns the value unchanged. Any parsing failure
        /// inside the switch is swallowed, and the unformatted value is returned.
        /// </summary>
        private string FormatData(string value, string format, string link)
        {
            if (string.IsNullOrEmpty(value))
            {
                return "";
            }

            if (string.IsNullOrEmpty(format))
            {
                return value;
            }

            string formattedValue = value;

            // Linked columns carry a JSON object. For a non-cloud link its DValue is shown. A
            // cloud link falls through to the format switch with the original JSON text, and text
            // that is not valid JSON is returned unchanged.
            if (!string.IsNullOrEmpty(link))
            {
                try
                {
                    var reportHyperLink = JsonConvert.DeserializeObject<ReportHyperLink>(value);

                    if (reportHyperLink is not null && !reportHyperLink.Cloud)
                    {
                        return reportHyperLink.DValue;
                    }
                }
                catch
                {
                    return value;
                }
            }

            try
            {
                switch (format)
                {
                    // Numeric text is rounded to the nearest whole number through double, so
                    // "12.6" becomes 13. Non-numeric text goes to int.Parse, which throws and is
                    // caught, returning the value as given.
                    case "I":
                        if (decimal.TryParse(value, out _))
                        {
                            int intValue = Convert.ToInt32(Convert.ToDouble(value));
                            formattedValue = intValue.ToString();
                        }
                        else
                        {
                            int intValue = int.Parse(value);
                            formattedValue = intValue.ToString();
                        }
                        break;
                    // Currency in the current culture with two decimals; in en-US "1234.5" becomes
                    // "$1,234.50".
                    case "$":                        
                        var dollarVal = Convert.ToDecimal(value);
                        formattedValue = dollarVal.ToString("C2", CultureInfo.CurrentCulture);
                        break;
                    case "D0":
                        formattedValue = float.Parse(value).ToString("D", CultureInfo.CurrentCulture);
                        break;
                    // Uses the currency format and then strips "$", giving "1,234.50" for "1234.5"
                    // in en-US. Cultures with another currency symbol keep that symbol.
                    case "D2":
                        var decValue = Convert.ToDecimal(value);
                        formattedValue = decValue.ToString("C2", CultureInfo.CurrentCulture);
                        formattedValue = formattedValue.Replace("$", "");
                        break;
                    case "D4":
                        formattedValue = float.Parse(value).ToString("D4", CultureInfo.CurrentCulture);
                        break;
                    // The value is treated as a whole percentage, so "25" is divided to 0.25 and
                    // shown as 25.00 percent in the current culture's percent style.
                    case "%":                        
                        formattedValue = (double.Parse(value) / 100).ToString("p2", CultureInfo.CurrentCulture);
                        break;
                    case "%4":
                        formattedValue = (float.Parse(value) / 100).ToString("p4", CultureInfo.CurrentCulture);
                        break;
                    case "S":
                        formattedValue = value;
                        break;
                    // Both time formats take a number of seconds and format it through
                    // GetTimeSpan.
                    case "mm:ss":
                    case "hh:mm:ss":
                        formattedValue = !string.IsNullOrWhiteSpace(value) ? GetTimeSpan(value) : string.Empty;
                        break;
                    case "PH":// Phone
                        formattedValue = Convert.ToInt64(value).ToString("(###)-###-####");
                        break;
                    case "T":                        
                        formattedValue = !string.IsNullOrWhiteSpace(value) ? DateTime.Parse(value).ToString("hh:mm tt") : string.Empty;
                        break;
                    case "TS":                        
                        formattedValue = !string.IsNullOrWhiteSpace(value) ? DateTime.Parse(value).ToString("hh:mm:ss tt") : string.Empty;
                        break;
                    case "D":                        
                        formattedValue = !string.IsNullOrWhiteSpace(value) ? DateTime.Parse(value).ToString("MM/dd/yyyy") : string.Empty;
                        break;
                    case "B":
                        // bool.Parse accepts "true" or "false" in any letter case and shows an
                        // HTML character reference for true. Any other text throws, and the raw
                        // value is returned.
                        formattedValue = (bool.Parse(value)) ? "&#10004" : "";
                        break;
                    default:
                        break;
                }
            }
            catch (Exception)
            {
                // don't do anything. Data will just be returned
            }

            return formattedValue;
        }

        /// <summary>
        /// Formats a number of seconds. From one hour upward the hours come from TotalHours and can
        /// exceed 24: 3725 seconds gives "01:02:05", while 125 seconds gives "02:05".
        /// </summary>
        private string GetTimeSpan(string value)
        {
            string tsValue = string.Empty;
            TimeSpan t = TimeSpan.FromSeconds(Convert.ToDouble(value));
            if (t.TotalHours >= 1)
            {
                tsValue = ((int)t.TotalHours).ToString("00") + t.ToString(@"\:mm\:ss");
            }
            else
            {
                tsValue = t.ToString(@"mm\:ss");
            }

            return tsValue;
        }

        /// <summary>
        /// Maps the style align code to CSS: 1 left, 2 center, 3 right. Any other value falls back
        /// to left.
        /// </summary>
        private string GetTextAlign(int value)
        {

            switch (value)
            {
                case 1:
                    return "text-align:left;";

                case 2:
                    return "text-align:center;";

                case 3:
                    return "text-align:right;";

                default:
                    return "text-align:left;";
            }
        }

        /// <summary>
        /// Sorts the rows of every section by the clicked key, keeping each section's rows apart. A
        /// new column sorts ascending, and clicking the same column again toggles direction. If a
        /// comparison throws, the exception is swallowed and the sort state fields are not updated.
        /// </summary>
        private void SortTable(string columnName)
        {
            try
            {
                //select single or many dynamic object  
                if (_reportData is null)
                {
                    return;
                }
                // Each section's rows are sorted within that section, and the render lists them under it.
                if (columnName != _ActiveSortColumn)
                {
                    // Each row is a dynamic JSON object indexed by column name, and the rows are
                    // replaced with a new sorted list.
                    _reportData.ForEach(r => r.Data = r.Data?.OrderBy(x => (object)((dynamic)x)[columnName]).ToList());
                    _IsSortedAscending = true;
                    _ActiveSortColumn = columnName;
                }
                else
                {
                    if (_IsSortedAscending)
                    {
                        _reportData.ForEach(r => r.Data = r.Data?.OrderByDescending(x => (object)((dynamic)x)[columnName]).ToList());
                    }
                    else
                    {
                        _reportData.ForEach(r => r.Data = r.Data?.OrderBy(x => (object)((dynamic)x)[columnName]).ToList());
                    }
                    _IsSortedAscending = !_IsSortedAscending;
                }
                StateHasChanged();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Returns the icon class for a header: empty for any column other than the active one,
        /// otherwise up or down depending on _IsSortedAscending.
        /// </summary>
        private string SetSortIcon(string columnName)
        {
            if (_ActiveSortColumn != columnName)
            {
                return string.Empty;
            }

            if (_IsSortedAscending)
            {
                return "fa-sort-up";
            }
            else
            {
                return "fa-sort-down";
            }
        }

        /// <summary>
        /// Converts one section's JSON rows into string dictionaries. A new list is created on each
        /// call, so only the last converted section remains in _dicData.
        /// </summary>
        private void DynamicToDict(List<object> dyn)
        {
            _dicData = new();
            foreach (var item in dyn)
            {
                // Each row is enumerated as JSON property pairs, so keys keep the order of the
                // row's properties. Rendering and CSV export both depend on that order.
                var replist = (IEnumerable<KeyValuePair<string, Newtonsoft.Json.Linq.JToken>>)item;
                // Each token is converted with ToString, so a string token yields its plain text.
                // A duplicate key cannot occur because a JSON object's property names are unique.
                var keyValues = replist.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.ToString());

                _dicData.Add(keyValues);
            }
        }

        /// <summary>
        /// Hides the period title for the two interfaces that show no period. visibility collapse
        /// keeps the cell's half-width slot in the header.
        /// </summary>
        private string TitlePeriodStyle()
        {
            if (_interfaceId == AppConsts.REPORT_PERIOD_INTERFACE_NONE || _interfaceId == AppConsts.REPORT_PERIOD_INTERFACE_NO_PERIOD_REQUIRED)
            {
                return " width:50%; text-align:center;visibility: collapse;";
            }
            else
            {
                return "width:50%; text-align:center;visibility: visible;";
            }
        }
        /// <summary>
        /// Invoked by the stores panel, so a change of stores removes the results of the previous
        /// selection.
        /// </summary>
        private void ClearReportData()
        {
            _reportData = null;
        }
        /// <summary>
        /// Invoked when the stores panel changes the week start; the new value is passed back to
        /// both child components on the next render.
        /// </summary>
        private void SetWeeklyStartDay(short day)
        {
            _posWeekStartDay = day;
        }
    }
}
