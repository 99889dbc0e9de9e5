// Stand-in for the brand's back end: the survey endpoints of the Console API and a plain preview page of a survey.
using System.Net;
using System.Text;
using System.Text.Json.Nodes;
using Lib_Common.Error;

namespace ConsoleServer;

public class SurveysApi : IApiArea
{
    private const string Api = "/console/v1.0/survey";

    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();

        app.MapGet(Api + "/{brandId}", (string brandId) => db.SurveysOf(brandId));
        app.MapGet(Api + "/{brandId}/editor_data", (HttpContext ctx, string brandId) => db.SurveyEditData(brandId, ctx.UserId()));
        app.MapGet(Api + "/{brandId}/{id:int}", (string brandId, int id) =>
            db.FindSurvey(id) is { } s ? Results.Ok(s) : Results.NotFound(new ErrorModelDTO { Message = "Survey not found." }));
        app.MapPost(Api + "/", (JsonObject dto) => string.IsNullOrWhiteSpace(Text(dto, "Name"))
            ? Results.BadRequest(new ErrorModelDTO { Message = "The survey needs a name." })
            : Results.Ok(db.CreateSurvey(dto)));
        app.MapPatch(Api, (JsonObject dto) => db.SaveSurvey(dto) ? Results.NoContent() : Results.NotFound(new ErrorModelDTO { Message = "Survey not found." }));
        app.MapDelete(Api + "/{id:int}", (int id) =>
            db.FindSurvey(id) is not { } s ? Results.NotFound(new ErrorModelDTO { Message = "Survey not found." })
            : (bool)s["isActive"]! ? Results.BadRequest(new ErrorModelDTO { Message = "An active survey can't be deleted." })
            : db.DeleteSurvey(id) ? Results.NoContent() : Results.NotFound());

        app.MapGet(Api + "/question/{brandId}", (string brandId) => db.SurveyQuestions(brandId));
        app.MapGet(Api + "/answ_group/{brandId}", (string brandId) => db.AnswerGroups.Where(g => (string?)g!["brandId"] == brandId));
        app.MapGet(Api + "/answ_selection_type/{brandId}", (string brandId) =>
            db.AnswerGroups.Select(g => g!["surveyAnswerSelectionType"]!).DistinctBy(t => (int)t["surveyAnswerSelectionTypeId"]!));

        app.MapPost(Api + "/preview_url", (HttpContext ctx, JsonObject dto) =>
            Results.Json($"{ctx.Request.Scheme}://{ctx.Request.Host}/survey-preview/{Text(dto, "SurveyId")}?culture={Text(dto, "Culture")}"));
        app.MapGet("/survey-preview/{id:int}", (int id, string? culture) =>
            db.FindSurvey(id) is { } s ? Results.Content(Preview(s, culture ?? "en-US"), "text/html") : Results.NotFound());
    }

    /// <summary>A property read whatever its casing.</summary>
    private static string? Text(JsonObject o, string name) =>
        o.FirstOrDefault(p => string.Equals(p.Key, name, StringComparison.OrdinalIgnoreCase)).Value?.ToString();

    private static string Local(JsonNode? names, string culture)
    {
        var list = names?.AsArray().ToList() ?? new();
        var t = list.FirstOrDefault(n => (string?)n!["lc"] == culture) ?? list.FirstOrDefault();
        return WebUtility.HtmlEncode((string?)t?["text"] ?? "");
    }

    /// <summary>The trigger's answers by name, or its star count.</summary>
    private static string Answered(JsonNode t, string culture)
    {
        var answer = (string?)t["triggeredAnswer"] ?? "";
        if (!answer.StartsWith('[')) return WebUtility.HtmlEncode(answer) + " stars";
        var ids = JsonNode.Parse(answer)!.AsArray().Select(x => (int)x!).ToHashSet();
        return string.Join(" or ", (t["question"]!["surveyAnswerGroup"]?["answers"]?.AsArray() ?? new JsonArray())
            .Where(a => ids.Contains((int)a!["surveyAnswerId"]!)).Select(a => Local(a!["names"], culture)));
    }

    /// <summary>The survey's body as a page: titles, descriptions, page breaks, and each question with its answers and follow-ups.</summary>
    private static string Preview(JsonObject s, string culture)
    {
        var html = new StringBuilder($"<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>{WebUtility.HtmlEncode((string?)s["name"])}</title></head><body>");
        html.Append($"<h1>{WebUtility.HtmlEncode((string?)s["name"])}</h1>");
        var n = 0;
        void Question(JsonNode item, string tag)
        {
            var q = item["question"]!;
            html.Append($"<{tag} class=\"question\"><p><b>{++n}. {Local(q["descriptions"], culture)}</b></p><ul>");
            foreach (var a in q["surveyAnswerGroup"]?["answers"]?.AsArray() ?? new JsonArray())
                html.Append($"<li>{Local(a!["names"], culture)}</li>");
            html.Append((int?)q["surveyQuestionTypeId"] switch { 3 => "<li>1 to 5 stars</li>", 1 or 2 => "", _ => "<li>Open text</li>" }).Append("</ul>");
            foreach (var t in item["triggers"]?.AsArray() ?? new JsonArray())
                html.Append($"<p><i>Asked when &quot;{Local(t!["question"]!["descriptions"], culture)}&quot; is answered {Answered(t, culture)}</i></p>");
            html.Append($"</{tag}>");
        }
        foreach (var item in s["body"]?["items"]?.AsArray() ?? new JsonArray())
        {
            if (item!["question"] != null) Question(item, "div");
            else if (item["questionItems"] is JsonArray block) foreach (var q in block) Question(q!, "div");
            else if (item["names"] != null) html.Append($"<p>{Local(item["names"], culture)}</p>");
            else html.Append("<hr>");
        }
        return html.Append("</body></html>").ToString();
    }
}
