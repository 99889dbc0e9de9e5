/*
 * Shows an uploaded browser image in a popup cropper, with the render tree built in code rather
 * than in markup. Nothing renders until imgFile is set, and the popup appears only after
 * OpenDlgCropper makes it visible. The popup body passes the size, aspect ratio and lock settings
 * to the Cropper component and keeps a reference to it. Saving fetches the crop as base64 and
 * raises it through imgUrlChanged as a PNG data URL and through bytesChanged as raw bytes. The
 * _imageCropped flag, shared by the save and close handlers, decides whether closing discards the
 * image or keeps it.
 */
using App_ConsoleDx.Services;
using Blazor.Cropper;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

namespace App_ConsoleDx.Components;


[Authorize]
public class ImageCropper : ComponentBase {
    [Parameter]
    public int MaxCroppedHeight { get; set; }

    [Parameter]
    public int MaxCroppedWidth { get; set; }

    [Parameter]
    public double InitCroppedHeight { get; set; }
    [Parameter]
    public double InitCroppedWidth { get; set; }

    [Parameter]
    public double? FinalCroppedHeight { get; set; }

    [Parameter]
    public double? FinalCroppedWidth { get; set; }


    [Parameter]
    public double Proportion { get; set; }

    [Parameter]
    public IBrowserFile imgFile { get; set; } = default!;

    [Parameter]
    public bool IsCropLocked { get; set; } = default;

    [Parameter]
    public byte[]? bytes { get; set; }
    [Parameter]
    public EventCallback<byte[]?> bytesChanged { get; set; }

    [Parameter]
    public string? imgUrl { get; set; }

    [Parameter]
    public EventCallback<string?> imgUrlChanged { get; set; }


    [Inject] private AppStateService appState { get; set; } = default!;
    [Inject] private IJSRuntime JSRuntime { get; set; } = default!;

    private bool _isCropperVisible { get; set; } = false;
    private bool _imageCropped { get; set; } = false;

    private double ratio = 1;

    /// <summary>
    /// When both final sizes are null the cropper gets no fixed output size, and when both are set
    /// they are passed on. When only one is set, nothing renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        if (imgFile is null)
            return;

        if (!FinalCroppedHeight.HasValue && !FinalCroppedWidth.HasValue)
            BuildCropperPopup(builder, false);
        else if (FinalCroppedHeight.HasValue && FinalCroppedWidth.HasValue)
            BuildCropperPopup(builder, true);
    }

    private void BuildCropperPopup(RenderTreeBuilder builder, bool withFinalSize) {
        // The region sequence differs between the two modes (1 with a final size, 0 without).
        // Switching modes therefore makes the diff replace the popup subtree instead of patching
        // it.
        builder.OpenRegion(withFinalSize ? 1 : 0);
        builder.OpenComponent<DxPopup>(0);
        builder.AddAttribute(1, "ShowFooter", true);
        builder.AddAttribute(2, "HeaderText", "Image Cropper");
        // Outside clicks and Escape cannot close the popup, so a stray click or key press does not
        // drop the image through ClearImgOnClose.
        builder.AddAttribute(3, "CloseOnOutsideClick", false);
        builder.AddAttribute(4, "CloseOnEscape", false);
        builder.AddAttribute(5, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, ClearImgOnClose));
        builder.AddAttribute(6, "Visible", _isCropperVisible);
        // This is a two-way binding: when the popup hides itself, the field is updated so the next
        // render does not show it again.
        builder.AddAttribute(7, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _isCropperVisible = value; }));
        builder.AddAttribute(8, "BodyTemplate", (RenderFragment<IPopupElementInfo>)(context => body => BuildCropperBody(body, withFinalSize)));
        builder.AddAttribute(9, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer => BuildCropperFooter(footer)));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    private void BuildCropperBody(RenderTreeBuilder builder, bool withFinalSize) {
        builder.OpenComponent<Cropper>(0);
        builder.AddAttribute(1, "ImageFile", imgFile);
        builder.AddAttribute(2, "MaxCropedHeight", (double)MaxCroppedHeight);
        builder.AddAttribute(3, "MaxCropedWidth", (double)MaxCroppedWidth);
        // A Proportion of 0, which is the value when the parameter is never set, falls back to a
        // square 1:1 ratio.
        builder.AddAttribute(4, "AspectRatio", Proportion == 0 ? 1d : Proportion);
        builder.AddAttribute(5, "CropperHeight", 400d);
        if (withFinalSize) {
            // The null-forgiving reads hold because withFinalSize is true only when
            // BuildRenderTree found both values set.
            builder.AddAttribute(6, "FinalCropHeight", FinalCroppedHeight!.Value);
            builder.AddAttribute(7, "FinalCropWidth", FinalCroppedWidth!.Value);
        }
        builder.AddAttribute(8, "RequireAspectRatio", true);
        builder.AddAttribute(9, "OffsetX", 0d);
        builder.AddAttribute(10, "OffsetY", 0d);
        builder.AddAttribute(11, "Quality", 100);
        builder.AddAttribute(12, "InitCropWidth", InitCroppedWidth);
        builder.AddAttribute(13, "InitCropHeight", InitCroppedHeight);
        builder.AddAttribute(14, "AnimeGifEnable", false);
        builder.AddAttribute(15, "PureCSharpProcessing", false);
        builder.AddAttribute(16, "IsCropLocked", IsCropLocked);
        builder.AddAttribute(17, "IsImageLocked", true);
        builder.AddAttribute(18, "Ratio", ratio);
        // Storing the ratio the cropper reports means later re-renders pass back the current value
        // instead of the initial 1.
        builder.AddAttribute(19, "RatioChanged", EventCallback.Factory.Create<double>(this, (double value) => { ratio = value; }));
        // DoneCropAsync fetches the result through this reference. The reference stays null until
        // the body has rendered once.
        builder.AddComponentReferenceCapture(20, value => cropper = (Cropper)value);
        builder.CloseComponent();
    }

    private void BuildCropperFooter(RenderTreeBuilder builder) {
        builder.OpenComponent<DxButton>(0);
        builder.AddAttribute(1, "RenderStyle", ButtonRenderStyle.Primary);
        builder.AddAttribute(2, "Text", "Save");
        builder.AddAttribute(3, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, DoneCropAsync));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs after every close. Without a prior save, the image, bytes and URL are cleared locally,
    /// and no change callback is raised. After a save, only the flag is reset for the next session.
    /// </summary>
    private void ClearImgOnClose() {
        if (!_imageCropped) {
            imgFile = null!;
            bytes = null;
            imgUrl = null;
        } else
            _imageCropped = false;
    }

    /// <summary>
    /// This is called from outside the component's own event handlers, so StateHasChanged is needed
    /// to re-render with the popup shown.
    /// </summary>
    public void OpenDlgCropper() {
        _isCropperVisible = true;
        StateHasChanged();
    }

    private async Task DoneCropAsync() {
        if (imgFile is not null && cropper is not null) {
            appState.InProgress = true;
            /// call the GetCropedResult FUNC and return the ImageCroppedResult
            var result = await cropper.GetCropedResult();
            StateHasChanged();
            /// from the return result Get the BASE64ARR STR and convert to BYTEARR
            var base64StringValue = await result.GetBase64Async();
            // The same base64 text feeds both outputs: with a prefix it becomes a data URL, and
            // once decoded it becomes the byte array.
            _stringValue = "data:image/png;base64," + base64StringValue;
            _byteValue = Convert.FromBase64String(base64StringValue);
            await imgUrlChanged.InvokeAsync(_stringValue);
            await bytesChanged.InvokeAsync(_byteValue);
            appState.InProgress = false;

        }
        // The flag is set even when nothing was cropped, so the Closed handler that follows hiding
        // the popup keeps the parameters instead of clearing them.
        _imageCropped = true;
        _isCropperVisible = false;
    }



    private string _stringValue = string.Empty;
    private byte[]? _byteValue;
    Cropper? cropper;
}
