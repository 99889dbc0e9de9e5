// Stand-in for DevExpress Blazor: DxGrid, a table of its Data through its columns, with search, sort, paging, selection, an edit form and CSV export.
using System.Collections.Specialized;
using System.Reflection;
using System.Text;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DevExpress.Blazor;

public class DxGridDataColumn : DxPart
{
    [Parameter] public string? FieldName { get; set; }
    [Parameter] public string? Caption { get; set; }
    [Parameter] public string? Width { get; set; }
    [Parameter] public int MinWidth { get; set; }
    [Parameter] public GridTextAlignment? TextAlignment { get; set; }
    [Parameter] public GridColumnSortOrder? SortOrder { get; set; }
    [Parameter] public int SortIndex { get; set; }
    [Parameter] public bool SearchEnabled { get; set; } = true;
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter] public GridColumnSortMode SortMode { get; set; }
    [Parameter] public RenderFragment<GridDataColumnCellDisplayTemplateContext>? CellDisplayTemplate { get; set; }
    [Parameter] public RenderFragment<GridColumnHeaderCaptionTemplateContext>? HeaderCaptionTemplate { get; set; }
}

public class DxGridSelectionColumn : DxPart
{
    [Parameter] public string? Width { get; set; }
}

public class DxGrid : ComponentBase, IGrid
{
    [Inject] IJSRuntime JS { get; set; } = null!;
    [Parameter] public object? Data { get; set; }
    [Parameter] public string? KeyFieldName { get; set; }
    [Parameter] public GridSelectionMode SelectionMode { get; set; } = GridSelectionMode.Multiple;
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public bool AllowSort { get; set; } = true;
    [Parameter] public int PageSize { get; set; } = 20;
    [Parameter] public bool PageSizeSelectorVisible { get; set; }
    [Parameter] public IReadOnlyList<int>? PageSizeSelectorItems { get; set; }
    [Parameter] public bool PageSizeSelectorAllRowsItemVisible { get; set; }
    [Parameter] public GridPagerPosition PagerPosition { get; set; }
    [Parameter] public int PagerSwitchToInputBoxButtonCount { get; set; }
    [Parameter] public int PagerVisibleNumericButtonCount { get; set; }
    [Parameter] public bool ShowSearchBox { get; set; }
    [Parameter] public int SearchBoxInputDelay { get; set; }
    [Parameter] public GridEditMode? EditMode { get; set; }
    [Parameter] public bool EditFormButtonsVisible { get; set; } = true;
    [Parameter] public string? PopupEditFormCssClass { get; set; }
    [Parameter] public string? PopupEditFormHeaderText { get; set; }
    [Parameter] public bool ValidationEnabled { get; set; } = true;
    [Parameter] public EventCallback<GridCustomizeEditModelEventArgs> CustomizeEditModel { get; set; }
    [Parameter] public EventCallback<GridEditModelSavingEventArgs> EditModelSaving { get; set; }
    [Parameter] public Action<GridCustomSortEventArgs>? CustomSort { get; set; }
    [Parameter] public EventCallback<GridEditCancelingEventArgs> EditCanceling { get; set; }
    [Parameter] public EventCallback<GridEditStartEventArgs> EditStart { get; set; }
    [Parameter] public Action<GridCustomizeElementEventArgs>? CustomizeElement { get; set; }
    [Parameter] public IReadOnlyList<object>? SelectedDataItems { get; set; }
    [Parameter] public EventCallback<IReadOnlyList<object>> SelectedDataItemsChanged { get; set; }
    [Parameter] public RenderFragment? Columns { get; set; }
    [Parameter] public RenderFragment<GridEditFormTemplateContext>? EditFormTemplate { get; set; }

    List<DxPart> _columns = new();
    List<object> _rows = new(); // the searched and sorted rows; a row's visible index is its place here
    string _search = "";
    static int _grids;
    readonly string _searchId = $"grid-search-{++_grids}"; // so the pages' rules for inputs without an id leave the search box alone
    string? _sortField;
    bool _sortDesc;
    int _page, _pageSize; // page size 0 shows all rows
    IReadOnlyList<object> _selected = Array.Empty<object>();
    GridEditFormTemplateContext? _edit;
    object? _editItem;
    bool _isNew;

    protected override void OnInitialized() => _pageSize = PageSize;
    INotifyCollectionChanged? _observed;

    protected override void OnParametersSet()
    {
        _selected = SelectedDataItems ?? _selected;
        // As in the real grid, rows added to or removed from an observable collection show at once.
        if (ReferenceEquals(_observed, Data)) return;
        if (_observed != null) _observed.CollectionChanged -= DataChanged;
        _observed = Data as INotifyCollectionChanged;
        if (_observed != null) _observed.CollectionChanged += DataChanged;
    }

    void DataChanged(object? sender, NotifyCollectionChangedEventArgs e) => InvokeAsync(StateHasChanged);

    IEnumerable<DxGridDataColumn> DataColumns => _columns.OfType<DxGridDataColumn>();
    static string Cell(DxGridDataColumn column, object row) => Dx.Format(Dx.Get(row, column.FieldName), column.DisplayFormat);
    bool Same(object a, object b) => KeyFieldName != null ? Equals(Dx.Get(a, KeyFieldName), Dx.Get(b, KeyFieldName)) : Equals(a, b);
    bool IsSelected(object row) => _selected.Any(s => Same(s, row));

    void Compute()
    {
        _columns = Dx.Parts<DxPart>(Columns);
        // Only one column sorts at a time here: the data column with a SortOrder and the lowest
        // SortIndex gives the first sort field, its direction is not applied (it starts
        // ascending), and a header click replaces it, whereas DevExpress honours SortOrder and can
        // sort by several columns at once.
        _sortField ??= DataColumns.Where(c => c.SortOrder != null).OrderBy(c => c.SortIndex).FirstOrDefault()?.FieldName;
        var rows = Dx.Items(Data).Where(r => _search == "" || DataColumns.Any(c => c.SearchEnabled && Cell(c, r).Contains(_search, StringComparison.OrdinalIgnoreCase)));
        var comparer = CustomSort != null && DataColumns.Any(c => c.FieldName == _sortField && c.SortMode == GridColumnSortMode.Custom)
            ? Comparer<object>.Create((a, b) => { var e = new GridCustomSortEventArgs { FieldName = _sortField!, Value1 = a, Value2 = b }; CustomSort(e); return e.Handled ? e.Result : Comparer<object>.Default.Compare(a, b); })
            : Comparer<object>.Default;
        if (_sortField != null)
            rows = _sortDesc ? rows.OrderByDescending(r => Dx.Get(r, _sortField), comparer) : rows.OrderBy(r => Dx.Get(r, _sortField), comparer);
        _rows = rows.ToList();
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        Compute();
        var size = _pageSize > 0 ? _pageSize : Math.Max(_rows.Count, 1);
        var pages = Math.Max(1, (_rows.Count + size - 1) / size);
        _page = Math.Min(_page, pages - 1);
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", $"dxbl-grid {CssClass}");
        if (ShowSearchBox)
        {
            b.OpenElement(2, "input");
            b.AddAttribute(3, "id", _searchId);
            b.AddAttribute(3, "type", "search");
            b.AddAttribute(4, "class", "form-control mb-2");
            b.AddAttribute(5, "placeholder", "Search...");
            b.AddAttribute(6, "value", _search);
            // Filters on every keystroke, ignoring SearchBoxInputDelay, which in DevExpress holds
            // the search back until typing pauses; a row matches here when the search text is a
            // case-insensitive substring of a searchable column's formatted text.
            b.AddAttribute(7, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => { _search = e.Value?.ToString() ?? ""; _page = 0; }));
            b.CloseElement();
        }
        b.OpenElement(8, "table");
        b.AddAttribute(9, "class", "table table-sm table-hover");
        b.OpenElement(10, "thead");
        b.OpenElement(11, "tr");
        foreach (var col in _columns)
        {
            b.OpenElement(12, "th");
            if (col is DxGridDataColumn c)
            {
                b.AddAttribute(13, "style", Style(c.Width, c.MinWidth, c.TextAlignment));
                if (AllowSort && c.FieldName != null)
                    b.AddAttribute(14, "onclick", EventCallback.Factory.Create(this, () => { _sortDesc = _sortField == c.FieldName && !_sortDesc; _sortField = c.FieldName; }));
                if (c.HeaderCaptionTemplate != null) b.AddContent(15, c.HeaderCaptionTemplate, new GridColumnHeaderCaptionTemplateContext());
                else b.AddContent(16, c.Caption ?? c.FieldName);
                if (c.FieldName != null && c.FieldName == _sortField && c.HeaderCaptionTemplate == null) b.AddContent(17, _sortDesc ? " ▼" : " ▲");
            }
            else if (col is DxGridSelectionColumn s)
            {
                b.AddAttribute(18, "style", Style(s.Width, 0, null));
                if (SelectionMode == GridSelectionMode.Multiple)
                    CheckBox(b, 19, _rows.Count > 0 && _rows.All(IsSelected), on => Select(on ? _rows : new List<object>()));
            }
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        b.OpenElement(20, "tbody");
        for (var i = _page * size; i < Math.Min(_rows.Count, (_page + 1) * size); i++)
        {
            var row = _rows[i];
            // CustomizeElement is raised only for data rows in this stub, whereas DevExpress
            // raises it for many element types such as headers and cells; only the CssClass the
            // handler sets is used.
            var element = new GridCustomizeElementEventArgs { ElementType = GridElementType.DataRow, Grid = this, VisibleIndex = i };
            CustomizeElement?.Invoke(element);
            b.OpenElement(21, "tr");
            b.AddAttribute(22, "class", (IsSelected(row) ? "table-active " : "") + element.CssClass);
            foreach (var col in _columns)
            {
                b.OpenElement(23, "td");
                if (col is DxGridDataColumn c)
                {
                    b.AddAttribute(24, "style", Style(null, 0, c.TextAlignment));
                    if (c.CellDisplayTemplate != null) b.AddContent(25, c.CellDisplayTemplate, new GridDataColumnCellDisplayTemplateContext { Value = Dx.Get(row, c.FieldName), DataItem = row });
                    else b.AddContent(26, Cell(c, row));
                }
                else
                    CheckBox(b, 27, IsSelected(row), on => Select(on ? (SelectionMode == GridSelectionMode.Single ? new List<object>() : _selected).Append(row).ToList() : _selected.Where(s => !Same(s, row)).ToList()));
                b.CloseElement();
            }
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
        if (pages > 1 || PageSizeSelectorVisible) RenderPager(b, pages);
        b.CloseElement();
        if (_edit == null) return;
        RenderFragment form = f =>
        {
            f.OpenComponent<EditForm>(40);
            f.AddAttribute(41, "EditContext", _edit.EditContext);
            f.AddAttribute(42, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, SaveChangesAsync));
            f.AddAttribute(43, "ChildContent", (RenderFragment<EditContext>)(_ => c =>
            {
                if (ValidationEnabled)
                {
                    c.OpenComponent<DataAnnotationsValidator>(44);
                    c.CloseComponent();
                }
                c.AddContent(45, EditFormTemplate?.Invoke(_edit));
                if (EditFormButtonsVisible)
                {
                    c.AddMarkupContent(46, "<button type=\"submit\" class=\"btn btn-primary me-2\">Save</button>");
                    c.OpenElement(47, "button");
                    c.AddAttribute(48, "type", "button");
                    c.AddAttribute(49, "class", "btn btn-secondary");
                    c.AddAttribute(50, "onclick", EventCallback.Factory.Create(this, CancelEditAsync));
                    c.AddContent(51, "Cancel");
                    c.CloseElement();
                }
            }));
            f.CloseComponent();
        };
        // Any mode but PopupEditForm puts the form below the table here, rather than in place of
        // the edited row as DevExpress does for its inline edit modes.
        if (EditMode != GridEditMode.PopupEditForm)
        {
            b.AddContent(52, form);
            return;
        }
        b.OpenComponent<DxPopup>(53);
        b.AddAttribute(54, "Visible", true);
        b.AddAttribute(55, "HeaderText", PopupEditFormHeaderText);
        b.AddAttribute(56, "CssClass", PopupEditFormCssClass);
        b.AddAttribute(57, "CloseOnOutsideClick", false);
        b.AddAttribute(58, "VisibleChanged", EventCallback.Factory.Create<bool>(this, _ => CancelEditAsync()));
        b.AddAttribute(59, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => form));
        b.CloseComponent();
    }

    void RenderPager(RenderTreeBuilder b, int pages)
    {
        b.OpenElement(60, "div");
        b.AddAttribute(61, "class", "d-flex align-items-center gap-2");
        // The pager has only previous and next buttons, and PagerPosition,
        // PagerVisibleNumericButtonCount and PagerSwitchToInputBoxButtonCount are never read,
        // while DevExpress shows numbered page buttons.
        PageButton(b, 62, "‹", _page > 0, -1);
        b.AddContent(63, $"Page {_page + 1} of {pages}");
        PageButton(b, 64, "›", _page < pages - 1, 1);
        if (PageSizeSelectorVisible)
        {
            b.OpenElement(65, "select");
            b.AddAttribute(66, "class", "form-select form-select-sm w-auto");
            b.AddAttribute(67, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => { _pageSize = int.Parse(e.Value?.ToString() ?? "0"); _page = 0; }));
            foreach (var n in (PageSizeSelectorItems ?? new[] { PageSize }).Append(PageSizeSelectorAllRowsItemVisible ? 0 : -1).Where(n => n >= 0))
            {
                b.OpenElement(68, "option");
                b.AddAttribute(69, "value", n);
                b.AddAttribute(70, "selected", n == _pageSize);
                b.AddContent(71, n == 0 ? "All" : n.ToString());
                b.CloseElement();
            }
            b.CloseElement();
        }
        b.CloseElement();
    }

    void PageButton(RenderTreeBuilder b, int seq, string text, bool enabled, int step)
    {
        b.OpenElement(seq, "button");
        b.AddAttribute(seq + 1, "type", "button");
        b.AddAttribute(seq + 2, "class", "btn btn-sm btn-light");
        b.AddAttribute(seq + 3, "disabled", !enabled);
        b.AddAttribute(seq + 4, "onclick", EventCallback.Factory.Create(this, () => _page += step));
        b.AddContent(seq + 5, text);
        b.CloseElement();
    }

    void CheckBox(RenderTreeBuilder b, int seq, bool isChecked, Func<bool, Task> changed)
    {
        b.OpenElement(seq, "input");
        b.AddAttribute(seq + 1, "type", "checkbox");
        b.AddAttribute(seq + 2, "checked", isChecked);
        b.AddAttribute(seq + 3, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => changed(e.Value is true)));
        b.CloseElement();
    }

    static string Style(string? width, int minWidth, GridTextAlignment? alignment) =>
        (width != null ? $"width:{width};" : "") + (minWidth > 0 ? $"min-width:{minWidth}px;" : "") + (alignment != null ? $"text-align:{alignment.ToString()!.ToLower()}" : "");

    async Task Select(IReadOnlyList<object> items)
    {
        _selected = items;
        await SelectedDataItemsChanged.InvokeAsync(items);
    }

    public Task StartEditNewRowAsync() => StartEditAsync(null, true);

    public Task StartEditDataItemAsync(object dataItem) => StartEditAsync(dataItem, false);

    /// <summary>The edit model is a new row (of Data's item type) or a copy of the row; CustomizeEditModel may replace it.</summary>
    async Task StartEditAsync(object? item, bool isNew)
    {
        await EditStart.InvokeAsync(new GridEditStartEventArgs());
        var type = Data?.GetType().GetInterfaces().FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>))?.GetGenericArguments()[0];
        var model = isNew ? (type?.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type) : null)
            : typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(item, null);
        var args = new GridCustomizeEditModelEventArgs { DataItem = item, EditModel = model!, IsNew = isNew };
        await CustomizeEditModel.InvokeAsync(args);
        (_editItem, _isNew) = (item, isNew);
        _edit = new GridEditFormTemplateContext { EditModel = args.EditModel, EditContext = new EditContext(args.EditModel), Grid = this };
        StateHasChanged();
    }

    public async Task SaveChangesAsync()
    {
        if (_edit == null || !_edit.EditContext.Validate()) return;
        var args = new GridEditModelSavingEventArgs { EditModel = _edit.EditModel, DataItem = _editItem, IsNew = _isNew };
        await EditModelSaving.InvokeAsync(args);
        if (args.Cancel) return;
        _edit = null;
        StateHasChanged();
    }

    public async Task CancelEditAsync()
    {
        await EditCanceling.InvokeAsync(new GridEditCancelingEventArgs());
        _edit = null;
        StateHasChanged();
    }

    public object? GetRowValue(int visibleIndex, string fieldName) => visibleIndex >= 0 && visibleIndex < _rows.Count ? Dx.Get(_rows[visibleIndex], fieldName) : null;

    /// <summary>Writes the searched and sorted rows (or the selected ones) through the data columns as CSV and hands the file to the browser.</summary>
    public async Task ExportToCsvAsync(string fileName, GridCsvExportOptions options)
    {
        static string Quote(string? s) => "\"" + s?.Replace("\"", "\"\"") + "\"";
        var columns = DataColumns.Where(c => c.FieldName != null).ToList();
        var csv = new StringBuilder().AppendLine(string.Join(",", columns.Select(c => Quote(c.Caption ?? c.FieldName))));
        foreach (var row in options.ExportSelectedRowsOnly ? _rows.Where(IsSelected) : _rows)
            csv.AppendLine(string.Join(",", columns.Select(c => Quote(Cell(c, row)))));
        await JS.InvokeVoidAsync("dxstub.saveFile", fileName + ".csv", csv.ToString());
    }
}
