// Stand-in for the brand's back end: the challenges of a brand.
namespace ConsoleServer;

public class ChallengesApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        app.MapGet("/console/v1.0/challenge/{brandId}", (HttpContext ctx, string brandId) => { ctx.UserId(); return db.Challenges; });
    }
}
