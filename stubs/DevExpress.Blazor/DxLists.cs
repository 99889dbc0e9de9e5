// Stand-in for DevExpress Blazor: the list editors (DxComboBox, DxListBox, DxTagBox) that list their Data and select from it.
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor;

public class DxListEditorColumn : DxPart
{
    [Parameter] public string? FieldName { get; set; }
    [Parameter] public string? Caption { get; set; }
    [Parameter] public string? Width { get; set; }
}

/// <summary>A select of its Data; the value is the item itself or its ValueFieldName; the text is TextFieldName or, with columns, their values.</summary>
public class DxComboBox<TData, TValue> : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public IEnumerable<TData>? Data { get; set; }
    [Parameter] public string? TextFieldName { get; set; }
    [Parameter] public string? ValueFieldName { get; set; }
    [Parameter] public TValue Value { get; set; } = default!;
    [Parameter] public EventCallback<TValue> ValueChanged { get; set; }
    [Parameter] public Expression<Func<TValue>>? ValueExpression { get; set; }
    [Parameter] public EventCallback<TData> SelectedItemChanged { get; set; }
    /// <summary>
    /// FilteringMode, ListRenderMode, RenderMode, ClearButtonDisplayMode, ShowValidationIcon and
    /// Debounce are accepted but never read. The editor is a plain select with no typing filter or
    /// clear button, unlike the DevExpress combo box.
    /// </summary>
    [Parameter] public DataGridFilteringMode FilteringMode { get; set; }
    [Parameter] public ListRenderMode ListRenderMode { get; set; }
    [Parameter] public ListRenderMode RenderMode { get; set; }
    [Parameter] public DataEditorClearButtonDisplayMode ClearButtonDisplayMode { get; set; }
    [Parameter] public string? NullText { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? InputId { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool? ShowValidationIcon { get; set; }
    [Parameter] public bool Debounce { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }

    List<TData> _items = new();

    TValue ValueOf(TData item) => ValueFieldName != null ? (TValue)Dx.Get(item, ValueFieldName)! : (TValue)(object)item!;

    async Task SetAsync(ChangeEventArgs e)
    {
        var index = int.Parse(e.Value?.ToString() ?? "-1");
        var item = index >= 0 ? _items[index] : default!;
        Value = index >= 0 ? ValueOf(item) : default!;
        await Dx.Set(Value, ValueChanged, EditContext, ValueExpression);
        await SelectedItemChanged.InvokeAsync(item);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        _items = Data?.ToList() ?? new();
        var columns = Dx.Parts<DxListEditorColumn>(ChildContent);
        var selected = _items.FindIndex(i => Equals(ValueOf(i), Value));
        // A value that is another instance of an item (built anew by the page) shows as the item with its text.
        if (selected < 0 && ValueFieldName == null && Value != null)
            selected = _items.FindIndex(i => Dx.Text(i, TextFieldName) == Dx.Text(Value, TextFieldName));
        b.OpenElement(0, "select");
        b.AddAttribute(1, "id", InputId ?? Id);
        b.AddAttribute(2, "class", $"form-select {CssClass} {Dx.Css(EditContext, ValueExpression)}");
        b.AddAttribute(3, "disabled", !Enabled);
        b.AddAttribute(4, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SetAsync));
        b.OpenElement(5, "option");
        b.AddAttribute(6, "value", -1);
        b.AddAttribute(7, "selected", selected < 0);
        b.AddContent(8, NullText);
        b.CloseElement();
        for (var i = 0; i < _items.Count; i++)
        {
            b.OpenElement(9, "option");
            b.AddAttribute(10, "value", i);
            b.AddAttribute(11, "selected", i == selected);
            b.AddContent(12, columns.Count > 0 ? string.Join(" | ", columns.Select(c => Dx.Text(_items[i], c.FieldName))) : Dx.Text(_items[i], TextFieldName));
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>A list of its Data with a checkbox per item; the checked items are its Values.</summary>
public class DxListBox<TData, TValue> : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public IEnumerable<TData>? Data { get; set; }
    [Parameter] public string? TextFieldName { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    /// <summary>
    /// SelectionMode is never read. Each checkbox toggles its item on its own, so a box set to
    /// single selection can still hold several Values, unlike DevExpress.
    /// </summary>
    [Parameter] public ListBoxSelectionMode SelectionMode { get; set; }
    [Parameter] public bool ShowCheckboxes { get; set; }
    [Parameter] public IEnumerable<TValue>? Values { get; set; }
    [Parameter] public Expression<Func<IEnumerable<TValue>>>? ValuesExpression { get; set; }
    [Parameter] public EventCallback<IEnumerable<TValue>> ValuesChanged { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? InputId { get; set; }
    [Parameter] public RenderFragment<TData>? ItemTemplate { get; set; }

    Task ToggleAsync(TValue value, bool on)
    {
        Values = on ? (Values ?? []).Append(value).ToList() : (Values ?? []).Where(v => !Equals(v, value)).ToList();
        return Dx.Set(Values, ValuesChanged, EditContext, ValuesExpression);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "id", InputId);
        b.AddAttribute(2, "class", $"dxbl-listbox list-group overflow-auto {CssClass}");
        foreach (var item in Data ?? [])
        {
            // Each value is the item itself cast to TValue. There is no ValueFieldName parameter
            // here as there is in DevExpress, so TValue must be TData or a type the item converts
            // to by cast.
            var value = (TValue)(object)item!;
            var on = Values?.Contains(value) == true;
            b.OpenElement(3, "label");
            b.AddAttribute(4, "class", $"list-group-item d-flex gap-2 {(on ? "active" : "")}");
            b.OpenElement(5, "input");
            b.AddAttribute(6, "type", "checkbox");
            b.AddAttribute(7, "class", ShowCheckboxes ? "form-check-input" : "visually-hidden");
            b.AddAttribute(8, "checked", on);
            b.AddAttribute(9, "disabled", !Enabled);
            b.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => ToggleAsync(value, e.Value is true)));
            b.CloseElement();
            if (ItemTemplate != null) b.AddContent(11, ItemTemplate, item);
            else b.AddContent(12, Dx.Text(item, TextFieldName));
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>Tags for its Values (and custom tags) with a text input that picks from Data or adds a custom tag.</summary>
public class DxTagBox<TData, TValue> : ComponentBase
{
    [Parameter] public IEnumerable<TData>? Data { get; set; }
    [Parameter] public IEnumerable<TValue>? Values { get; set; }
    [Parameter] public EventCallback<IEnumerable<TValue>> ValuesChanged { get; set; }
    [Parameter] public EventCallback<IEnumerable<string>> TagsChanged { get; set; }
    [Parameter] public bool AllowCustomTags { get; set; }
    [Parameter] public string? TextFieldName { get; set; }
    [Parameter] public string? NullText { get; set; }

    readonly string _listId = "dxtags" + Guid.NewGuid().ToString("N");
    /// <summary>
    /// DevExpress tag boxes take a Tags parameter alongside TagsChanged. This stub has none, so
    /// custom tags live only in this instance and reach the owner only through TagsChanged.
    /// </summary>
    readonly List<string> _custom = new();
    string _text = "";

    IEnumerable<string> Tags => (Values ?? []).Select(v => Dx.Text(v, TextFieldName)).Concat(_custom);

    async Task SetValuesAsync(IEnumerable<TValue> values)
    {
        Values = values.ToList();
        await ValuesChanged.InvokeAsync(Values);
        await TagsChanged.InvokeAsync(Tags.ToList());
    }

    async Task AddAsync(ChangeEventArgs e)
    {
        var text = e.Value?.ToString()?.Trim() ?? "";
        _text = "";
        if (text == "" || Tags.Contains(text)) return;
        var item = (Data ?? []).FirstOrDefault(d => Dx.Text(d, TextFieldName) == text);
        if (item != null) await SetValuesAsync((Values ?? []).Append((TValue)(object)item));
        else if (AllowCustomTags)
        {
            _custom.Add(text);
            await TagsChanged.InvokeAsync(Tags.ToList());
        }
    }

    Task RemoveAsync(string tag)
    {
        if (_custom.Remove(tag)) return TagsChanged.InvokeAsync(Tags.ToList());
        return SetValuesAsync((Values ?? []).Where(v => Dx.Text(v, TextFieldName) != tag));
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        _custom.RemoveAll(c => (Values ?? []).Any(v => Dx.Text(v, TextFieldName) == c));
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "dxbl-tagbox form-control d-flex flex-wrap gap-1");
        foreach (var tag in Tags.ToList())
        {
            b.OpenElement(2, "span");
            b.AddAttribute(3, "class", "badge bg-secondary d-flex align-items-center gap-1");
            b.AddContent(4, tag);
            b.OpenElement(5, "button");
            b.AddAttribute(6, "type", "button");
            b.AddAttribute(7, "class", "btn-close btn-close-white");
            b.AddAttribute(8, "onclick", EventCallback.Factory.Create(this, () => RemoveAsync(tag)));
            b.CloseElement();
            b.CloseElement();
        }
        b.OpenElement(9, "input");
        b.AddAttribute(10, "class", "border-0 flex-grow-1");
        b.AddAttribute(11, "list", _listId);
        b.AddAttribute(12, "placeholder", Tags.Any() ? null : NullText);
        b.AddAttribute(13, "value", _text);
        b.AddAttribute(14, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, e => _text = e.Value?.ToString() ?? ""));
        b.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, AddAsync));
        b.CloseElement();
        b.OpenElement(16, "datalist");
        b.AddAttribute(17, "id", _listId);
        foreach (var text in (Data ?? []).Select(d => Dx.Text(d, TextFieldName)).Except(Tags))
        {
            b.OpenElement(18, "option");
            b.AddAttribute(19, "value", text);
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }
}
