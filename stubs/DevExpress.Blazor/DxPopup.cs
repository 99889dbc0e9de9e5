// Stand-in for DevExpress Blazor: DxPopup, a modal box over a dimmed page that opens and closes with Visible.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public class DxPopup : ComponentBase, IPopupElementInfo
{
    [Parameter] public bool Visible { get; set; }
    [Parameter] public EventCallback<bool> VisibleChanged { get; set; }
    [Parameter] public string? HeaderText { get; set; }
    [Parameter] public bool ShowFooter { get; set; }
    [Parameter] public bool CloseOnEscape { get; set; } = true;
    [Parameter] public bool CloseOnOutsideClick { get; set; } = true;
    [Parameter] public string? Width { get; set; }
    [Parameter] public string? MinWidth { get; set; }
    [Parameter] public string? MaxWidth { get; set; }
    [Parameter] public string? MinHeight { get; set; }
    [Parameter] public string? MaxHeight { get; set; }
    [Parameter] public bool Scrollable { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? FooterCssClass { get; set; }
    [Parameter] public EventCallback<PopupClosingEventArgs> Closing { get; set; }
    [Parameter] public EventCallback<PopupClosedEventArgs> Closed { get; set; }
    [Parameter] public EventCallback<PopupShowingEventArgs> Showing { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? BodyTemplate { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? BodyContentTemplate { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? HeaderContentTemplate { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? FooterTemplate { get; set; }
    [Parameter] public RenderFragment<IPopupElementInfo>? FooterContentTemplate { get; set; }

    bool _shown;

    /// <summary>Showing fires when Visible turns on; Closing and Closed when it turns off, by the owner or by the user.</summary>
    protected override async Task OnParametersSetAsync()
    {
        if (Visible && !_shown)
        {
            _shown = true;
            await Showing.InvokeAsync(new PopupShowingEventArgs());
        }
        else if (!Visible && _shown) await HideAsync();
    }

    async Task HideAsync()
    {
        _shown = false;
        // Closing is raised only as a notice: its args are never read afterwards, so setting
        // Cancel in a handler does not keep this stub open, unlike DevExpress, where a cancelled
        // Closing leaves the popup shown.
        await Closing.InvokeAsync(new PopupClosingEventArgs());
        await Closed.InvokeAsync(new PopupClosedEventArgs());
    }

    async Task UserCloseAsync()
    {
        Visible = false;
        await HideAsync();
        await VisibleChanged.InvokeAsync(false);
    }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (!Visible) return;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "class", "dxbl-modal");
        b.AddAttribute(2, "tabindex", "-1");
        b.AddAttribute(3, "style", "position:fixed;inset:0;z-index:1050;background:rgba(0,0,0,.35);display:flex;align-items:center;justify-content:center");
        b.AddAttribute(4, "onclick", EventCallback.Factory.Create(this, () => CloseOnOutsideClick ? UserCloseAsync() : Task.CompletedTask));
        b.AddAttribute(5, "onkeydown", EventCallback.Factory.Create<KeyboardEventArgs>(this, e => CloseOnEscape && e.Key == "Escape" ? UserCloseAsync() : Task.CompletedTask));
        b.OpenElement(6, "div");
        b.AddAttribute(7, "class", $"dxbl-popup bg-white rounded shadow d-flex flex-column {CssClass}");
        b.AddAttribute(8, "style", $"width:{Width};min-width:{MinWidth};max-width:{MaxWidth ?? "95vw"};min-height:{MinHeight};max-height:{MaxHeight ?? "95vh"};overflow:auto");
        b.AddEventStopPropagationAttribute(9, "onclick", true);
        b.OpenElement(10, "div");
        b.AddAttribute(11, "class", "dxbl-popup-header d-flex justify-content-between align-items-center border-bottom p-2");
        if (HeaderContentTemplate != null) b.AddContent(12, HeaderContentTemplate, this);
        else b.AddMarkupContent(13, $"<b>{System.Net.WebUtility.HtmlEncode(HeaderText)}</b>");
        b.OpenElement(14, "button");
        b.AddAttribute(15, "type", "button");
        b.AddAttribute(16, "class", "btn-close");
        b.AddAttribute(17, "aria-label", "Close");
        b.AddAttribute(18, "onclick", EventCallback.Factory.Create(this, UserCloseAsync));
        b.CloseElement();
        b.CloseElement();
        if (BodyTemplate != null) b.AddContent(19, BodyTemplate, this);
        else
        {
            b.OpenElement(20, "div");
            b.AddAttribute(21, "class", "dxbl-popup-body p-3" + (Scrollable ? " overflow-auto" : ""));
            b.AddContent(22, BodyContentTemplate, this);
            b.CloseElement();
        }
        if (FooterTemplate != null) b.AddContent(23, FooterTemplate, this);
        else if (ShowFooter || FooterContentTemplate != null)
        {
            b.OpenElement(24, "div");
            b.AddAttribute(25, "class", $"dxbl-popup-footer d-flex justify-content-end gap-2 border-top p-2 {FooterCssClass}");
            b.AddContent(26, FooterContentTemplate, this);
            b.CloseElement();
        }
        b.CloseElement();
        b.CloseElement();
    }
}
