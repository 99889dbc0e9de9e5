// Stand-in for DevExpress Blazor: shared helpers, enums, event args, template contexts and interfaces.
using System.Collections;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.RenderTree;

#pragma warning disable BL0006 // the frames of a scratch builder are read to collect declared parts
namespace DevExpress.Blazor;

/// <summary>A part declared in markup (column, menu item, mapping...): it only holds its parameters; its owner reads them.</summary>
public abstract class DxPart : IComponent
{
    public void Attach(RenderHandle renderHandle) { }
    public Task SetParametersAsync(ParameterView parameters) { parameters.SetParameterProperties(this); return Task.CompletedTask; }
}

static class Dx
{
    /// <summary>Runs a fragment into a scratch builder and returns the parts of type T it declares, with their parameters.</summary>
    public static List<T> Parts<T>(RenderFragment? fragment) where T : DxPart
    {
        var parts = new List<T>();
        if (fragment == null) return parts;
        using var builder = new RenderTreeBuilder();
        fragment(builder);
        var frames = builder.GetFrames();
        for (var i = 0; i < frames.Count; i++)
        {
            if (frames.Array[i].FrameType != RenderTreeFrameType.Component || !typeof(T).IsAssignableFrom(frames.Array[i].ComponentType)) continue;
            var values = new Dictionary<string, object?>();
            for (var j = i + 1; j < frames.Count && frames.Array[j].FrameType == RenderTreeFrameType.Attribute; j++)
                values[frames.Array[j].AttributeName] = frames.Array[j].AttributeValue;
            var part = (T)Activator.CreateInstance(frames.Array[i].ComponentType)!;
            ParameterView.FromDictionary(values).SetParameterProperties(part);
            parts.Add(part);
        }
        return parts;
    }

    /// <summary>Reads a (possibly nested, "A.B") property of an item; null when absent.</summary>
    public static object? Get(object? item, string? path)
    {
        if (string.IsNullOrEmpty(path)) return item;
        foreach (var name in path.Split('.'))
            item = item?.GetType().GetProperty(name)?.GetValue(item);
        return item;
    }

    public static string Format(object? value, string? format) =>
        value == null ? "" : string.IsNullOrEmpty(format) ? value.ToString() ?? ""
        : format.Contains("{0") ? string.Format(format, value) : value is IFormattable f ? f.ToString(format, null) : value.ToString() ?? "";

    public static string Text(object? item, string? textField) => Get(item, textField)?.ToString() ?? "";

    public static List<object> Items(object? data) => data is IEnumerable e ? e.Cast<object>().ToList() : new();

    /// <summary>Tells the cascaded EditContext that a bound field changed, so validation runs as with a real editor.</summary>
    public static void Notify<T>(EditContext? editContext, Expression<Func<T>>? expression)
    {
        if (editContext != null && expression != null) editContext.NotifyFieldChanged(FieldIdentifier.Create(expression));
    }

    public static string Css<T>(EditContext? editContext, Expression<Func<T>>? expression) =>
        editContext != null && expression != null ? editContext.FieldCssClass(FieldIdentifier.Create(expression)) : "";

    /// <summary>Writes a bound input's value: with the change callback, then the EditContext.</summary>
    public static async Task Set<T>(T value, EventCallback<T> changed, EditContext? editContext, Expression<Func<T>>? expression)
    {
        await changed.InvokeAsync(value);
        Notify(editContext, expression);
    }
}

/// <summary>
/// These enums carry only the values this app uses; the DevExpress enums of the same names have
/// more, such as Success, Warning and Danger in ButtonRenderStyle.
/// </summary>
public enum ButtonRenderStyle { Primary, Secondary, Info }
public enum ButtonRenderStyleMode { Contained, Text }
public enum ButtonIconPosition { AfterText }
public enum CaptionPosition { Horizontal, Vertical }
public enum SizeMode { Medium }
public enum GridSelectionMode { Single, Multiple }
public enum GridEditMode { PopupEditForm }
public enum GridPagerPosition { Bottom }
public enum GridColumnSortOrder { Ascending }
public enum GridColumnSortMode { Default, Custom }
public enum GridTextAlignment { Left, Center, Right }
public enum GridElementType { DataRow }
public enum DataGridFilteringMode { Contains }
public enum ListRenderMode { Entire, Virtual }
public enum DataEditorClearButtonDisplayMode { Auto }
public enum BindValueMode { OnInput }
public enum MemoResizeMode { Vertical, Disabled }
public enum LabelPosition { Right, Left }
public enum LabelWrapMode { Ellipsis }
public enum CheckBoxContentAlignment { Left, Center }
public enum FormLayoutGroupDecoration { Fieldset, None }
public enum ListBoxSelectionMode { Multiple }

/// <summary>
/// IGrid here has only three members; the DevExpress IGrid interface has many more, covering
/// paging, sorting, selection and editing.
/// </summary>
public interface IGrid
{
    Task SaveChangesAsync();
    Task CancelEditAsync();
    object? GetRowValue(int visibleIndex, string fieldName);
}
public interface IPopupElementInfo { }
public interface IFormLayoutGroupInfo { }

public class GridEditFormTemplateContext
{
    public object EditModel { get; init; } = null!;
    public EditContext EditContext { get; init; } = null!;
    public IGrid Grid { get; init; } = null!;
}
public class GridCustomizeEditModelEventArgs
{
    public object? DataItem { get; init; }
    public object EditModel { get; set; } = null!;
    public bool IsNew { get; init; }
}
public class GridEditModelSavingEventArgs
{
    public object EditModel { get; init; } = null!;
    public object? DataItem { get; init; }
    public bool IsNew { get; init; }
    public bool Cancel { get; set; }
}
public class GridEditCancelingEventArgs { }
public class GridEditStartEventArgs { }
public class GridCustomizeElementEventArgs
{
    public GridElementType ElementType { get; init; }
    public IGrid Grid { get; init; } = null!;
    public int VisibleIndex { get; init; }
    public string? CssClass { get; set; }
}
public class GridCustomSortEventArgs
{
    public string FieldName { get; init; } = "";
    public object? Value1 { get; init; }
    public object? Value2 { get; init; }
    public int Result { get; set; }
    public bool Handled { get; set; }
}
public class GridDataColumnCellDisplayTemplateContext
{
    public object? Value { get; init; }
    public object DataItem { get; init; } = null!;
}
public class GridColumnHeaderCaptionTemplateContext { }
public class GridCsvExportOptions
{
    public bool ExportSelectedRowsOnly { get; set; }
}
public class ContextMenuItemClickEventArgs
{
    public DxContextMenuItem ItemInfo { get; init; } = null!;
}
public class MenuItemClickEventArgs { }
public class PopupClosingEventArgs { }
public class PopupClosedEventArgs { }
public class PopupShowingEventArgs { }
public class CalendarCustomDisabledDateEventArgs
{
    public DateTime Date { get; init; }
    public bool IsDisabled { get; set; }
}
