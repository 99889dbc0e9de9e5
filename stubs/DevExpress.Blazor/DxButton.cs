// Stand-in for DevExpress Blazor: DxButton, a plain button (type submit with SubmitFormOnClick).
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

public class DxButton : ComponentBase
{
    [Parameter] public string? Text { get; set; }
    [Parameter] public ButtonRenderStyle RenderStyle { get; set; }
    [Parameter] public ButtonRenderStyleMode RenderStyleMode { get; set; }
    [Parameter] public EventCallback<MouseEventArgs> Click { get; set; }
    [Parameter] public bool SubmitFormOnClick { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public bool Enabled { get; set; } = true;
    [Parameter] public bool Visible { get; set; } = true;
    [Parameter] public string? IconCssClass { get; set; }
    [Parameter] public ButtonIconPosition? IconPosition { get; set; }
    /// <summary>Content around the default one (icon and text), which it gets as its context.</summary>
    [Parameter] public RenderFragment<RenderFragment>? ChildContent { get; set; }
    [Parameter(CaptureUnmatchedValues = true)] public IDictionary<string, object>? Attributes { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        if (!Visible) return;
        RenderFragment content = c =>
        {
            if (IconPosition == ButtonIconPosition.AfterText) c.AddContent(0, Text);
            if (IconCssClass != null) c.AddMarkupContent(1, $"<span class=\"dx-image {IconCssClass}\"></span>");
            if (IconPosition != ButtonIconPosition.AfterText) c.AddContent(2, Text);
        };
        b.OpenElement(0, "button");
        b.AddMultipleAttributes(1, Attributes);
        b.AddAttribute(2, "type", SubmitFormOnClick ? "submit" : "button");
        b.AddAttribute(3, "id", Id);
        // Only Text mode changes the look here, so Outline renders like Contained, whereas
        // DevExpress draws an outlined button for ButtonRenderStyleMode.Outline.
        b.AddAttribute(4, "class", $"btn {(RenderStyleMode == ButtonRenderStyleMode.Text ? "btn-link" : "btn-" + RenderStyle.ToString().ToLower())} {CssClass}");
        b.AddAttribute(5, "disabled", !Enabled);
        if (Click.HasDelegate) b.AddAttribute(6, "onclick", Click);
        b.AddContent(7, ChildContent != null ? ChildContent(content) : content);
        b.CloseElement();
    }
}
