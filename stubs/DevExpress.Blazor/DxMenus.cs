// Stand-in for DevExpress Blazor: DxContextMenu (a list shown at a point) and DxMenu (a bar whose items open their sub-items).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public class DxContextMenuItem : DxPart
{
    /// <summary>
    /// Context menu items here have no Items parameter, so the menu is always one flat list;
    /// DevExpress context menu items can hold nested sub-items.
    /// </summary>
    [Parameter] public string? Name { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? IconCssClass { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool BeginGroup { get; set; }
}

public class DxContextMenu : ComponentBase
{
    [Parameter] public EventCallback<ContextMenuItemClickEventArgs> ItemClick { get; set; }
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public string? Id { get; set; }

    double? _x, _y; // where the menu shows; null while closed

    public Task ShowAsync(MouseEventArgs e) => ShowAsync(e.ClientX, e.ClientY);

    public Task ShowAsync(double x, double y)
    {
        (_x, _y) = (x, y);
        return InvokeAsync(StateHasChanged);
    }

    async Task ClickAsync(DxContextMenuItem item)
    {
        _x = null;
        await ItemClick.InvokeAsync(new ContextMenuItemClickEventArgs { ItemInfo = item });
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (_x == null) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "style", "position:fixed;inset:0;z-index:1060");
        b.AddAttribute(2, "onclick", EventCallback.Factory.Create(this, () => _x = null));
        b.AddAttribute(3, "oncontextmenu", EventCallback.Factory.Create(this, () => _x = null));
        b.AddEventPreventDefaultAttribute(4, "oncontextmenu", true);
        b.OpenElement(5, "ul");
        b.AddAttribute(6, "id", Id);
        b.AddAttribute(7, "class", "dxbl-context-menu dropdown-menu show");
        b.AddAttribute(8, "style", FormattableString.Invariant($"position:fixed;left:min({_x}px,calc(100vw - 16rem));top:min({_y}px,calc(100vh - 16rem))"));
        foreach (var item in Dx.Parts<DxContextMenuItem>(Items))
        {
            if (item.BeginGroup) b.AddMarkupContent(9, "<li><hr class=\"dropdown-divider\"></li>");
            b.OpenElement(10, "li");
            b.OpenElement(11, "button");
            b.AddAttribute(12, "type", "button");
            b.AddAttribute(13, "class", "dropdown-item");
            b.AddAttribute(14, "disabled", !item.Enabled);
            b.AddAttribute(15, "onclick", EventCallback.Factory.Create(this, () => ClickAsync(item)));
            b.AddEventStopPropagationAttribute(16, "onclick", true);
            if (item.IconCssClass != null) b.AddMarkupContent(17, $"<span class=\"{item.IconCssClass}\"></span> ");
            b.AddContent(18, item.Text);
            b.CloseElement();
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }
}

public class DxMenuItem : DxPart
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? IconCssClass { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public bool Expanded { get; set; }
    [Parameter] public EventCallback<bool> ExpandedChanged { get; set; }
    [Parameter] public EventCallback<MenuItemClickEventArgs> Click { get; set; }
}

public class DxMenu : ComponentBase
{
    /// <summary>
    /// Clicks reach only each item's own Click callback; this stub has no menu-level ItemClick as
    /// DevExpress menus have.
    /// </summary>
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public string? Id { get; set; }

    readonly HashSet<string> _open = new(); // items opened here when their owner doesn't bind Expanded

    bool IsOpen(DxMenuItem item) => item.ExpandedChanged.HasDelegate ? item.Expanded : _open.Contains(item.Text ?? "");

    async Task SetOpenAsync(DxMenuItem item, bool open)
    {
        if (open) _open.Add(item.Text ?? ""); else _open.Remove(item.Text ?? "");
        await item.ExpandedChanged.InvokeAsync(open);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "ul");
        b.AddAttribute(1, "id", Id);
        b.AddAttribute(2, "class", "dxbl-menu nav");
        RenderItems(b, Items, null);
        b.CloseElement();
    }

    void RenderItems(RenderTreeBuilder b, RenderFragment? items, DxMenuItem? parent)
    {
        foreach (var item in Dx.Parts<DxMenuItem>(items))
        {
            var hasItems = item.Items != null;
            b.OpenElement(3, "li");
            b.AddAttribute(4, "class", "position-relative");
            if (hasItems && item.Enabled) b.AddAttribute(5, "onmouseleave", EventCallback.Factory.Create(this, () => SetOpenAsync(item, false)));
            b.OpenElement(6, "button");
            b.AddAttribute(7, "type", "button");
            b.AddAttribute(8, "class", $"{(parent == null ? "btn" : "dropdown-item")} {item.CssClass}");
            b.AddAttribute(9, "disabled", !item.Enabled);
            if (hasItems) b.AddAttribute(10, "onmouseenter", EventCallback.Factory.Create(this, () => SetOpenAsync(item, true)));
            b.AddAttribute(11, "onclick", EventCallback.Factory.Create(this, async () =>
            {
                if (hasItems) await SetOpenAsync(item, true); // a pointer has opened it on entering already: a click keeps it open
                else
                {
                    if (parent != null) await SetOpenAsync(parent, false);
                    // The event args are created empty, so a handler that reads the clicked item
                    // from them gets nothing. DevExpress fills in the clicked item's info.
                    await item.Click.InvokeAsync(new MenuItemClickEventArgs());
                }
            }));
            if (item.IconCssClass != null) b.AddMarkupContent(12, $"<span class=\"d-inline-block align-middle {item.IconCssClass}\"></span> ");
            b.AddContent(13, item.Text);
            b.CloseElement();
            if (hasItems && IsOpen(item))
            {
                b.OpenElement(14, "ul");
                b.AddAttribute(15, "class", "dropdown-menu show");
                b.AddAttribute(16, "style", "position:absolute;top:100%;right:0;z-index:1000");
                RenderItems(b, item.Items, item);
                b.CloseElement();
            }
            b.CloseElement();
        }
    }
}
