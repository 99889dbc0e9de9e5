/*
 * Two small email template models: a tag link by ids and a named type.
 */
namespace Lib_Common.Shared.Model.EmailTemplates;

public class TemplateTag
{
    public int Id { get; set; }
    public int TagId { get; set; }
}

public class TemplateType
{
    public string Name { get; set; }
}
