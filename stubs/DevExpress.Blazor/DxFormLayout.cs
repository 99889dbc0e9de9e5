// Stand-in for DevExpress Blazor: DxFormLayout, DxFormLayoutGroup and DxFormLayoutItem as Bootstrap rows and columns with captions.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace DevExpress.Blazor;

public class DxFormLayout : ComponentBase
{
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public CaptionPosition CaptionPosition { get; set; }
    [Parameter] public string? CssClass { get; set; }
    /// <summary>
    /// SizeMode is never read here, so items keep Bootstrap's sizes instead of the small, medium or
    /// large size DevExpress applies.
    /// </summary>
    [Parameter] public SizeMode? SizeMode { get; set; }
    [Parameter] public string? Id { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b) => Render(b, Id, $"dxbl-fl {CssClass}", CaptionPosition, ChildContent);

    /// <summary>A div (the layout or a group's body) of Bootstrap columns that hands its caption position down to its items.</summary>
    internal static void Render(RenderTreeBuilder b, string? id, string css, CaptionPosition position, RenderFragment? content)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "id", id);
        b.AddAttribute(2, "class", $"row g-2 {css}");
        b.OpenComponent<CascadingValue<CaptionPosition>>(3);
        b.AddAttribute(4, "Name", "DxCaptionPosition");
        b.AddAttribute(5, "Value", position);
        b.AddAttribute(6, "ChildContent", content);
        b.CloseComponent();
        b.CloseElement();
    }

    internal static string Columns(int xs, int sm, int md, int lg, int xl) =>
        $"col-{(xs > 0 ? xs : 12)}" + (sm > 0 ? $" col-sm-{sm}" : "") + (md > 0 ? $" col-md-{md}" : "") + (lg > 0 ? $" col-lg-{lg}" : "") + (xl > 0 ? $" col-xl-{xl}" : "");
}

public class DxFormLayoutGroup : ComponentBase, IFormLayoutGroupInfo
{
    [CascadingParameter(Name = "DxCaptionPosition")] CaptionPosition Inherited { get; set; }
    [Parameter] public RenderFragment? ChildContent { get; set; }
    [Parameter] public RenderFragment? Items { get; set; }
    [Parameter] public RenderFragment<IFormLayoutGroupInfo>? HeaderTemplate { get; set; }
    [Parameter] public string? Caption { get; set; }
    [Parameter] public string? CaptionCssClass { get; set; }
    [Parameter] public CaptionPosition? CaptionPosition { get; set; }
    [Parameter] public int ColSpanMd { get; set; }
    [Parameter] public int ColSpanXs { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public FormLayoutGroupDecoration Decoration { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        b.OpenElement(0, "div");
        b.AddAttribute(1, "id", Id);
        b.AddAttribute(2, "class", $"{DxFormLayout.Columns(ColSpanXs, 0, ColSpanMd, 0, 0)} {CssClass}");
        b.OpenElement(3, "fieldset");
        b.AddAttribute(4, "class", Decoration == FormLayoutGroupDecoration.None ? "" : "border rounded p-2");
        if (HeaderTemplate != null || (Caption != null && Decoration != FormLayoutGroupDecoration.None))
        {
            b.OpenElement(5, "legend");
            b.AddAttribute(6, "class", $"fs-6 float-none w-auto px-1 {CaptionCssClass}");
            if (HeaderTemplate != null) b.AddContent(7, HeaderTemplate, this);
            else b.AddContent(8, Caption);
            b.CloseElement();
        }
        DxFormLayout.Render(b, null, "", CaptionPosition ?? Inherited, c => { c.AddContent(0, Items); c.AddContent(1, ChildContent); });
        b.CloseElement();
        b.CloseElement();
    }
}

/// <summary>A column with a caption (beside or above) and its content, which gets the item as its context.</summary>
public class DxFormLayoutItem : ComponentBase
{
    [CascadingParameter(Name = "DxCaptionPosition")] CaptionPosition Inherited { get; set; }
    [Parameter] public RenderFragment<object>? ChildContent { get; set; }
    [Parameter] public string? Caption { get; set; }
    [Parameter] public string? CaptionCssClass { get; set; }
    [Parameter] public CaptionPosition? CaptionPosition { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public string? Id { get; set; }
    [Parameter] public int ColSpanMd { get; set; }
    [Parameter] public int ColSpanXs { get; set; }
    [Parameter] public int ColSpanSm { get; set; }
    [Parameter] public int ColSpanLg { get; set; }
    [Parameter] public int ColSpanXl { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        var vertical = (CaptionPosition ?? Inherited) == DevExpress.Blazor.CaptionPosition.Vertical;
        b.OpenElement(0, "div");
        b.AddAttribute(1, "id", Id);
        b.AddAttribute(2, "class", $"{DxFormLayout.Columns(ColSpanXs, ColSpanSm, ColSpanMd, ColSpanLg, ColSpanXl)} {(vertical ? "" : "d-flex align-items-center gap-2")} {CssClass}");
        if (Caption != null)
        {
            b.OpenElement(3, "label");
            b.AddAttribute(4, "class", $"dxbl-fl-cpt text-nowrap {CaptionCssClass}");
            b.AddContent(5, Caption);
            b.CloseElement();
        }
        b.OpenElement(6, "div");
        b.AddAttribute(7, "class", "row g-2 flex-grow-1");
        b.AddContent(8, ChildContent, this);
        b.CloseElement();
        b.CloseElement();
    }
}
