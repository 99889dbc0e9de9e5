// Stand-in for the brand's back end: the EmailTemplate endpoints of the Console API.
using System.Text.Json;
using Lib_Common.Error;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;

namespace ConsoleServer;

public class EmailTemplatesApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        const string api = "/console/v1.0/EmailTemplate";
        IResult Missing() => Results.NotFound(new ErrorModelDTO { Message = "The email template does not exist." });
        IResult SetDeleted(int id, bool deleted)
        {
            lock (db.Lock)
            {
                if (db.EmailTemplates.FirstOrDefault(x => x.Id == id) is not { } t) return Missing();
                t.IsDeleted = deleted;
                return Results.Ok(id);
            }
        }

        app.MapGet($"{api}/getTags/", (string brandId) => db.Tags.Where(x => x.BrandId == Guid.Parse(brandId)));
        app.MapPost($"{api}/createTag", (Tag tag) =>
        {
            lock (db.Lock)
            {
                tag.Id = db.Tags.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
                db.Tags.Add(tag);
                return tag.Id;
            }
        });
        app.MapGet($"{api}/types/", () => Db.TemplateTypes);
        app.MapGet($"{api}/keyWords/", () => Db.TemplateKeywords);
        app.MapGet($"{api}/filterActive/", (string brandId, bool isCorporateOnly, bool all) => db.BrandTemplates(brandId, isCorporateOnly, all).Where(x => !x.IsDeleted));
        app.MapGet($"{api}/filterDeleted/", (string brandId, bool isCorporateOnly, bool all) => db.BrandTemplates(brandId, isCorporateOnly, all).Where(x => x.IsDeleted));
        app.MapGet($"{api}/templates/", (string brandId, bool isCorporateOnly, bool all) => db.BrandTemplates(brandId, isCorporateOnly, all));
        app.MapPost($"{api}/createTemplate", (EmailTemplateDTO t) => string.IsNullOrWhiteSpace(t.Name)
            ? Results.BadRequest(new ErrorModelDTO { Message = "The template name must be entered." }) : Results.Ok(db.SaveEmailTemplate(t)));
        app.MapPatch($"{api}/editTemplate", (EmailTemplateDTO t) => db.EmailTemplates.Any(x => x.Id == t.Id) ? Results.Ok(db.SaveEmailTemplate(t)) : Missing());
        app.MapPost($"{api}/clone/", (string brandId, int id) =>
        {
            if (db.EmailTemplates.FirstOrDefault(x => x.Id == id) is not { } t) return Missing();
            var copy = JsonSerializer.Deserialize<EmailTemplateDTO>(JsonSerializer.Serialize(t))!;
            copy.Id = 0;
            copy.BrandId = brandId;
            copy.Name = $"{t.Name} (copy)";
            return Results.Ok(db.SaveEmailTemplate(copy));
        });
        app.MapDelete($"{api}/deleteTemplate/", (int templateId) => SetDeleted(templateId, true));
        app.MapPut($"{api}/recoverTemplate/", (int templateId) => SetDeleted(templateId, false));
    }
}
