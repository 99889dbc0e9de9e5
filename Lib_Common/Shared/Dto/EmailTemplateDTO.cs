/*
 * Transfer shapes for email templates. Each template holds a list of bodies, each pairing a
 * GlobalCultureDTO with Json and Html text, and carries tag objects and tag names side by side.
 * KeyedItemDTO is a generic id, name and value row.
 */
using Lib_Common.Shared.Model.EmailTemplates;

namespace Lib_Common.Shared.Dto;

public class EmailTemplateDTO
{
    public int Id { get; set; }
    public string BrandId { get; set; }
    public string Name { get; set; }
    public string Subject { get; set; }
    public IEnumerable<EmailBodyDTO> Bodies { get; set; } = new List<EmailBodyDTO>();
    /// <summary>
    /// EmailTemplateTypeId and Type are separate fields, and nothing here keeps them matched.
    /// </summary>
    public int EmailTemplateTypeId { get; set; }
    public TemplateType Type { get; set; }
    public bool IsCorporateOnly { get; set; }
    public bool IsDeleted { get; set; }
    /// <summary>
    /// TemplateTags and TemplateTagNames are independent collections, and neither is derived from
    /// the other.
    /// </summary>
    public IEnumerable<TemplateTag> TemplateTags { get; set; } = new List<TemplateTag>();
    public IEnumerable<string> TemplateTagNames { get; set; } = new List<string>();
}

public class EmailBodyDTO
{
    public GlobalCultureDTO GlobalCulture { get; set; }
    public string Json { get; set; }
    public string Html { get; set; }
}

public class GlobalCultureDTO
{
    public string CultureCode { get; set; }
    public string Name { get; set; }
}

public class KeyedItemDTO
{
    public int Id { get; set; }
    public string Name { get; set; }
    public string Value { get; set; }
}
