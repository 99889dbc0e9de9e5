// Stand-in for the brand's back end: email templates, their tags, types and keywords.
using System.Text.Json;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.EmailTemplates;
using Lib_Common.Shared.Model.Localization;

namespace ConsoleServer;

public partial class Db
{
    public readonly List<EmailTemplateDTO> EmailTemplates = new();

    public readonly List<Tag> Tags = new[] { "Promotion", "Welcome", "Survey" }
        .Select((n, i) => new Tag { Id = i + 1, BrandId = Guid.Parse(BrandId), CreationTime = DateTime.Today, Name = n }).ToList();

    public static readonly List<KeyedItemDTO> TemplateTypes = new[] { "Marketing", "Survey", "Notification" }
        .Select((n, i) => new KeyedItemDTO { Id = i + 1, Name = n }).ToList();

    public static readonly List<KeyedItemDTO> TemplateKeywords = new[] { ("First name", "{first_name}"), ("Coupon code", "{coupon_code}"), ("Single-use coupon code", "{single_use_coupon_code}") }
        .Select((k, i) => new KeyedItemDTO { Id = i + 1, Name = k.Item1, Value = k.Item2 }).ToList();

    /// <summary>Stores a new or edited template under a new id or its own; tag names and type follow from the ids posted.</summary>
    public int SaveEmailTemplate(EmailTemplateDTO t)
    {
        lock (Lock)
        {
            if (t.Id == 0) t.Id = EmailTemplates.Select(x => x.Id).DefaultIfEmpty().Max() + 1;
            var i = EmailTemplates.FindIndex(x => x.Id == t.Id);
            if (i < 0) EmailTemplates.Add(t); else { t.IsDeleted = EmailTemplates[i].IsDeleted; EmailTemplates[i] = t; }
            var tags = t.TemplateTags.ToList();
            tags.ForEach(x => x.Id = x.TagId);
            t.TemplateTags = tags;
            t.TemplateTagNames = Tags.Where(x => tags.Any(y => y.TagId == x.Id)).Select(x => x.Name).ToList();
            t.Type = new TemplateType { Name = JsonSerializer.Serialize(new[] { new LocalizedText { LanguageCode = "en-US", Text = TemplateTypes.FirstOrDefault(x => x.Id == t.EmailTemplateTypeId)?.Name } }) };
            return t.Id;
        }
    }

    /// <summary>The brand's templates: all when asked, else the corporate-only ones or the others.</summary>
    public IEnumerable<EmailTemplateDTO> BrandTemplates(string brandId, bool isCorporateOnly, bool all) =>
        EmailTemplates.Where(x => x.BrandId == brandId && (all || x.IsCorporateOnly == isCorporateOnly));
}
