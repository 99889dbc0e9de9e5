// Stand-in for DevExpress Blazor: DxGridLayout as a CSS grid of named areas, and DxLayoutBreakpoint that follows a window-width media query.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace DevExpress.Blazor;

public class DxGridLayoutRow : DxPart
{
    [Parameter] public string? Areas { get; set; }
    [Parameter] public string? Height { get; set; }
}

public class DxGridLayoutColumn : DxPart
{
    [Parameter] public string? Width { get; set; }
}

public class DxGridLayoutItem : DxPart
{
    [Parameter] public string? Area { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public RenderFragment? Template { get; set; }
}

/// <summary>Rows name the areas; an item whose area is in no row is not shown.</summary>
public class DxGridLayout : ComponentBase
{
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public RenderFragment? Rows { get; set; }
    [Parameter] public RenderFragment? Columns { get; set; }
    [Parameter] public RenderFragment? Items { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        var rows = Dx.Parts<DxGridLayoutRow>(Rows);
        var columns = Dx.Parts<DxGridLayoutColumn>(Columns);
        var areas = rows.SelectMany(r => (r.Areas ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries)).ToHashSet();
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", $"dxbl-gridlayout {CssClass}");
        b.AddAttribute(2, "style", "display:grid;grid-template-rows:" + string.Join(" ", rows.Select(r => r.Height ?? "1fr"))
            + (columns.Count > 0 ? ";grid-template-columns:" + string.Join(" ", columns.Select(c => c.Width ?? "1fr")) : "")
            + ";grid-template-areas:" + string.Join(" ", rows.Select(r => $"\"{r.Areas}\"")));
        // Items are placed only by Area; DevExpress grid layout items can also be placed by Row,
        // Column and their spans, which have no parameters in this stub.
        foreach (var item in Dx.Parts<DxGridLayoutItem>(Items).Where(i => i.Area != null && areas.Contains(i.Area)))
        {
            b.OpenElement(3, "div");
            b.SetKey(item.Area);
            b.AddAttribute(4, "class", item.CssClass);
            b.AddAttribute(5, "style", $"grid-area:{item.Area};min-width:0;min-height:0");
            b.AddContent(6, item.Template);
            b.CloseElement();
        }
        b.CloseElement();
    }
}

/// <summary>IsActive is whether the window is at most MaxWidth pixels wide; it changes with the window.</summary>
public class DxLayoutBreakpoint : ComponentBase, IDisposable
{
    [Inject] IJSRuntime JS { get; set; } = null!;
    /// <summary>
    /// Only MaxWidth is taken here; DevExpress breakpoints also accept MinWidth and DeviceSize,
    /// which this stub has no parameters for.
    /// </summary>
    [Parameter] public int? MaxWidth { get; set; }
    [Parameter] public bool IsActive { get; set; }
    [Parameter] public EventCallback<bool> IsActiveChanged { get; set; }

    DotNetObjectReference<DxLayoutBreakpoint>? _self;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (!firstRender) return;
        _self = DotNetObjectReference.Create(this);
        await JS.InvokeVoidAsync("dxstub.watchMedia", _self, $"(max-width: {MaxWidth}px)");
    }

    [JSInvokable]
    public async Task SetActive(bool active)
    {
        if (active == IsActive) return;
        IsActive = active;
        await IsActiveChanged.InvokeAsync(active);
    }

    public void Dispose() => _self?.Dispose();
}
