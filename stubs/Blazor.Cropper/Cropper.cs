// Stand-in for the Blazor.Cropper package: shows the chosen image and crops its centre to the aspect ratio in the browser.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace Blazor.Cropper;

public class Cropper : ComponentBase
{
    [Inject] private IJSRuntime JS { get; set; } = default!;

    [Parameter] public IBrowserFile? ImageFile { get; set; }
    [Parameter] public double MaxCropedHeight { get; set; }
    [Parameter] public double MaxCropedWidth { get; set; }
    [Parameter] public double AspectRatio { get; set; } = 1;
    [Parameter] public double CropperHeight { get; set; } = 400;
    [Parameter] public double FinalCropHeight { get; set; }
    [Parameter] public double FinalCropWidth { get; set; }
    [Parameter] public bool RequireAspectRatio { get; set; }
    /// <summary>
    /// In this stub OffsetX, OffsetY, InitCropWidth, InitCropHeight, Quality, the two lock flags
    /// and RatioChanged are accepted but never used. Unlike the real Blazor.Cropper, the crop area
    /// cannot be placed, resized or zoomed, and no ratio change is ever raised.
    /// </summary>
    [Parameter] public double OffsetX { get; set; }
    [Parameter] public double OffsetY { get; set; }
    [Parameter] public int Quality { get; set; } = 100;
    [Parameter] public double InitCropWidth { get; set; }
    [Parameter] public double InitCropHeight { get; set; }
    [Parameter] public bool AnimeGifEnable { get; set; }
    [Parameter] public bool PureCSharpProcessing { get; set; }
    [Parameter] public bool IsCropLocked { get; set; }
    [Parameter] public bool IsImageLocked { get; set; }
    [Parameter] public double Ratio { get; set; } = 1;
    [Parameter] public EventCallback<double> RatioChanged { get; set; }

    private IBrowserFile? _loadedFile;
    private string? _dataUrl;

    protected override async Task OnParametersSetAsync()
    {
        if (ImageFile == null || ImageFile == _loadedFile) return;
        _loadedFile = ImageFile;
        using var stream = new MemoryStream();
        await ImageFile.OpenReadStream(10 * 1024 * 1024).CopyToAsync(stream);
        _dataUrl = $"data:{ImageFile.ContentType};base64,{Convert.ToBase64String(stream.ToArray())}";
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (_dataUrl == null) return;
        builder.OpenElement(0, "img");
        builder.AddAttribute(1, "src", _dataUrl);
        builder.AddAttribute(2, "style", $"max-height:{CropperHeight}px;max-width:100%");
        builder.AddAttribute(3, "alt", "Image to crop");
        builder.CloseElement();
    }

    /// <summary>
    /// Crops the largest centred area of the aspect ratio, scaled to the final size (else at most the maximum size).
    /// </summary>
    public Task<ImageCroppedResult> GetCropedResult()
    {
        var width = FinalCropWidth > 0 ? FinalCropWidth : MaxCropedWidth;
        var height = FinalCropHeight > 0 ? FinalCropHeight : MaxCropedHeight;
        return Task.FromResult(new ImageCroppedResult(JS, _dataUrl ?? string.Empty, AspectRatio, width, height));
    }
}

public class ImageCroppedResult
{
    private readonly IJSRuntime _js;
    private readonly string _dataUrl;
    private readonly double _aspectRatio, _width, _height;

    internal ImageCroppedResult(IJSRuntime js, string dataUrl, double aspectRatio, double width, double height)
    {
        _js = js;
        _dataUrl = dataUrl;
        _aspectRatio = aspectRatio;
        _width = width;
        _height = height;
    }

    public async Task<string> GetBase64Async() =>
        await _js.InvokeAsync<string>("cropperStub.crop", _dataUrl, _aspectRatio, _width, _height);
}
