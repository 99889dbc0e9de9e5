// Stand-in for the brand's back end: the report endpoints (and the menus/items a report is filtered by).
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Reports;

namespace ConsoleServer;

public class ReportsApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var api = app.MapGroup("/console/v1.0");

        lock (db.Lock)
            db.Menu.AddRange(db.ReportGroups.SelectMany(g => g.Reports).Select(r => new AppMenuItemDTO
            {
                Id = $"Report{r.Id}", Caption = r.LocalizedName.First().Text, IconCss = "icon-melsarel-grey", ComponentUrl = $"/Reports/{r.Id}", ParentId = "Reports"
            }));

        api.MapGet("/Report/reports", (HttpContext ctx) => { ctx.UserId(); return db.ReportGroups; });
        api.MapGet("/Report/singleReport/", (HttpContext ctx, int id) => { ctx.UserId(); return Results.Ok(db.FindReport(id)); });
        api.MapGet("/Report/filters/", (HttpContext ctx, int reportId, string? cultureCode) =>
        {
            ctx.UserId();
            var ids = db.FindReport(reportId)?.Filters?.Filters.Select(f => f.Id).ToList() ?? new();
            return db.OrderTypeFilter(cultureCode).Where(o => ids.Contains(o.FilterId));
        });
        api.MapPost("/Report/report/", (HttpContext ctx, ReportRequest req) =>
        {
            ctx.UserId();
            lock (db.Lock) return db.RunReport(req) is { } rp ? Results.Ok(rp) : Results.NotFound(new Lib_Common.Error.ErrorModelDTO { Message = "Report not found." });
        });
        api.MapPost("/Report/dm/", (HttpContext ctx, ReportRequest req) => { ctx.UserId(); lock (db.Lock) return db.RunDispersionMap(req); });

        api.MapPost("/item/menus", (HttpContext ctx, MenusRequestDTO req) => { ctx.UserId(); return db.Menus.Select(m => m.Menu); });
        api.MapGet("/item/{brandId}/items/{menuId:int}", (HttpContext ctx, string brandId, int menuId) =>
        {
            ctx.UserId();
            return db.Menus.Where(m => menuId == -1 || m.Menu.MenuId == menuId).SelectMany(m => m.Items);
        });
    }
}
