// Stand-in for DevExpress Blazor: the value editors (DxTextBox, DxMemo, DxCheckBox, DxSpinEdit, DxDateEdit) as plain inputs bound to their values.
using System.Globalization;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor;

public class DxTextBox : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public EventCallback<string> TextChanged { get; set; }
    [Parameter] public Expression<Func<string>>? TextExpression { get; set; }
    [Parameter] public BindValueMode? BindValueMode { get; set; }
    [Parameter] public string? NullText { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    /// <summary>
    /// ShowValidationIcon and DisplayFormat are accepted but never read in this stub, whereas
    /// DevExpress shows a validation icon and formats the text while the editor is not focused.
    /// </summary>
    [Parameter] public bool? ShowValidationIcon { get; set; }
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public IDictionary<string, object>? Attributes { get; set; }

    async Task SetAsync(ChangeEventArgs e)
    {
        Text = e.Value?.ToString();
        await Dx.Set(Text!, TextChanged, EditContext, TextExpression);
    }

    /// <summary>Per keystroke: the text (with BindValueMode.OnInput), then the caller's own oninput.</summary>
    async Task InputAsync(ChangeEventArgs e)
    {
        if (BindValueMode == DevExpress.Blazor.BindValueMode.OnInput) await SetAsync(e);
        if (Attributes?.TryGetValue("oninput", out var handler) == true && handler is EventCallback<ChangeEventArgs> callback) await callback.InvokeAsync(e);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "input");
        b.AddMultipleAttributes(1, Attributes);
        b.AddAttribute(2, "type", "text");
        b.AddAttribute(3, "id", Id);
        b.AddAttribute(4, "class", $"form-control {CssClass} {Dx.Css(EditContext, TextExpression)}");
        b.AddAttribute(5, "placeholder", NullText);
        b.AddAttribute(6, "readonly", ReadOnly);
        b.AddAttribute(7, "disabled", !Enabled);
        b.AddAttribute(8, "value", Text);
        b.AddAttribute(9, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, InputAsync));
        if (BindValueMode != DevExpress.Blazor.BindValueMode.OnInput) b.AddAttribute(10, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SetAsync));
        b.CloseElement();
    }
}

public class DxMemo : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public EventCallback<string> TextChanged { get; set; }
    [Parameter] public Expression<Func<string>>? TextExpression { get; set; }
    [Parameter] public int Rows { get; set; } = 2;
    [Parameter] public MemoResizeMode ResizeMode { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? NullText { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "textarea");
        b.AddAttribute(1, "id", Id);
        b.AddAttribute(2, "class", $"form-control {Dx.Css(EditContext, TextExpression)}");
        // Every mode but Disabled gives vertical resizing here, while DevExpress also has
        // horizontal and automatic resize modes.
        b.AddAttribute(3, "style", ResizeMode == MemoResizeMode.Disabled ? "resize:none" : "resize:vertical");
        b.AddAttribute(4, "rows", Rows);
        b.AddAttribute(5, "placeholder", NullText);
        b.AddAttribute(6, "readonly", ReadOnly);
        b.AddAttribute(7, "disabled", !Enabled);
        b.AddAttribute(8, "value", Text);
        b.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Dx.Set(Text = e.Value?.ToString()!, TextChanged, EditContext, TextExpression)));
        b.CloseElement();
    }
}

/// <summary>A checkbox for bool or bool? (unchecked gives ValueUnchecked).</summary>
public class DxCheckBox<T> : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public T Checked { get; set; } = default!;
    [Parameter] public EventCallback<T> CheckedChanged { get; set; }
    [Parameter] public Expression<Func<T>>? CheckedExpression { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public LabelPosition LabelPosition { get; set; }
    [Parameter] public LabelWrapMode LabelWrapMode { get; set; }
    [Parameter] public CheckBoxContentAlignment Alignment { get; set; }
    [Parameter] public CheckBoxContentAlignment ContentAlignment { get; set; }
    [Parameter] public string? CheckBoxClassCssClass { get; set; }
    [Parameter] public bool AllowIndeterminateState { get; set; }
    [Parameter] public T ValueUnchecked { get; set; } = (T)(object)false;

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "label");
        b.AddAttribute(1, "class", $"dxbl-checkbox d-inline-flex align-items-center gap-1 {CssClass}");
        if (LabelPosition == LabelPosition.Left) b.AddContent(2, ChildContent);
        b.OpenElement(3, "input");
        b.AddAttribute(4, "type", "checkbox");
        b.AddAttribute(5, "class", CheckBoxClassCssClass);
        b.AddAttribute(6, "checked", Equals(Checked, true));
        b.AddAttribute(7, "disabled", !Enabled || ReadOnly);
        // Unchecking always gives ValueUnchecked, and AllowIndeterminateState is never read, so
        // this stub has no third, indeterminate state as DevExpress can.
        b.AddAttribute(8, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => Dx.Set(Checked = e.Value is true ? (T)(object)true : ValueUnchecked, CheckedChanged, EditContext, CheckedExpression)));
        b.CloseElement();
        if (LabelPosition != LabelPosition.Left) b.AddContent(9, ChildContent);
        b.CloseElement();
    }
}

/// <summary>A number input for a numeric T (nullable allowed: empty gives null).</summary>
public class DxSpinEdit<T> : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public T Value { get; set; } = default!;
    [Parameter] public EventCallback<T> ValueChanged { get; set; }
    [Parameter] public Expression<Func<T>>? ValueExpression { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public string? CssClass { get; set; }
    /// <summary>
    /// DisplayFormat, Mask, ShowSpinButtons and AllowMouseWheel are never read here, so the
    /// browser's number input shows the raw invariant value with its own arrows, not the formatted
    /// or masked text DevExpress shows.
    /// </summary>
    [Parameter] public string? DisplayFormat { get; set; }
    [Parameter] public string? Mask { get; set; }
    [Parameter] public bool ShowSpinButtons { get; set; } = true;
    [Parameter] public bool AllowMouseWheel { get; set; } = true;
    [Parameter] public BindValueMode? BindValueMode { get; set; }

    async Task SetAsync(ChangeEventArgs e)
    {
        var text = e.Value?.ToString();
        var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
        if (string.IsNullOrEmpty(text) && Nullable.GetUnderlyingType(typeof(T)) == null) return;
        Value = string.IsNullOrEmpty(text) ? default! : (T)Convert.ChangeType(decimal.Parse(text, CultureInfo.InvariantCulture), type);
        await Dx.Set(Value, ValueChanged, EditContext, ValueExpression);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "input");
        b.AddAttribute(1, "type", "number");
        b.AddAttribute(2, "step", "any");
        b.AddAttribute(3, "class", $"form-control {CssClass} {Dx.Css(EditContext, ValueExpression)}");
        b.AddAttribute(4, "disabled", !Enabled);
        b.AddAttribute(5, "value", Convert.ToString(Value, CultureInfo.InvariantCulture));
        b.AddAttribute(6, BindValueMode == DevExpress.Blazor.BindValueMode.OnInput ? "oninput" : "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SetAsync));
        b.CloseElement();
    }
}

/// <summary>A date input for DateTime or DateTime?.</summary>
public class DxDateEdit<T> : ComponentBase
{
    [CascadingParameter] EditContext? EditContext { get; set; }
    [Parameter] public T Date { get; set; } = default!;
    [Parameter] public EventCallback<T> DateChanged { get; set; }
    [Parameter] public Expression<Func<T>>? DateExpression { get; set; }
    [Parameter] public DateTime MinDate { get; set; }
    [Parameter] public DateTime MaxDate { get; set; }
    /// <summary>
    /// ShowTodayButton is never read, so no Today button appears as in DevExpress, and the
    /// browser's date picker supplies its own controls.
    /// </summary>
    [Parameter] public bool ShowTodayButton { get; set; }
    [Parameter] public string? NullText { get; set; }
    [Parameter] public bool ReadOnly { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public EventCallback<CalendarCustomDisabledDateEventArgs> CustomDisabledDate { get; set; }

    static string? Iso(object? date) => (date as DateTime?)?.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);

    async Task SetAsync(ChangeEventArgs e)
    {
        var isDate = DateTime.TryParse(e.Value?.ToString(), CultureInfo.InvariantCulture, out var date);
        if (!isDate && Nullable.GetUnderlyingType(typeof(T)) == null) return;
        var check = new CalendarCustomDisabledDateEventArgs { Date = date };
        // CustomDisabledDate runs only for the date just picked, and a disabled date is dropped
        // afterwards, whereas DevExpress raises it for the calendar's dates so disabled ones
        // cannot be picked at all.
        await CustomDisabledDate.InvokeAsync(check);
        if (isDate && check.IsDisabled) return;
        Date = isDate ? (T)(object)date : default!;
        await Dx.Set(Date, DateChanged, EditContext, DateExpression);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "input");
        b.AddAttribute(1, "type", "date");
        b.AddAttribute(2, "class", $"form-control {Dx.Css(EditContext, DateExpression)}");
        b.AddAttribute(3, "placeholder", NullText);
        b.AddAttribute(4, "min", MinDate == default ? null : Iso(MinDate));
        b.AddAttribute(5, "max", MaxDate == default ? null : Iso(MaxDate));
        b.AddAttribute(6, "readonly", ReadOnly);
        b.AddAttribute(7, "disabled", !Enabled);
        b.AddAttribute(8, "value", Iso(Date));
        b.AddAttribute(9, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, SetAsync));
        b.CloseElement();
    }
}
