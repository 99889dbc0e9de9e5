// Stand-in for the brand's storage (MomsApi): the listing of the image library and the images it names.
namespace ConsoleServer;

public class StorageApi : IApiArea
{
    static readonly Dictionary<string, string> Images = new()
    {
        ["logo.svg"] = "<svg xmlns='http://www.w3.org/2000/svg' width='120' height='40'><rect width='120' height='40' fill='#c0392b'/><text x='10' y='26' fill='white'>Brand</text></svg>",
        ["coupon.svg"] = "<svg xmlns='http://www.w3.org/2000/svg' width='120' height='40'><rect width='120' height='40' fill='#27ae60'/><text x='10' y='26' fill='white'>Coupon</text></svg>",
    };

    public void Map(WebApplication app)
    {
        app.MapGet("/moms/v1.0/AWSObject", (HttpContext ctx) => Images.Keys.Select(k => new
        {
            Url = $"{ctx.Request.Scheme}://{ctx.Request.Host}/storage/{k}", Key = k, BucketName = "brand-images"
        }));
        // The brand's designer setting: its custom image library is this storage.
        app.MapGet("/console/v1.0/brand/{id}/unlayer", (string id) => Images.Count > 0);
        app.MapGet("/storage/{key}", (string key) => Images.TryGetValue(key, out var svg) ? Results.Content(svg, "image/svg+xml") : Results.NotFound());
    }
}
