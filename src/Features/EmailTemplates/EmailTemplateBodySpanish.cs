using Newtonsoft.Json;

namespace App_ConsoleDx.Features.EmailTemplates;

/// <summary>
/// The Spanish body in the stand-in designer of EmailTemplateBodyEnglish.
/// </summary>
public class EmailTemplateBodySpanish : EmailTemplateBodyEnglish
{
    protected override string CultureCode => "es-MX";

    protected override string? Html
    {
        get => Template.EmailBodyHtmlSp;
        set { Template.EmailBodyHtmlSp = value; Template.EmailBodyDesignSp = JsonConvert.SerializeObject(new { html = value }); }
    }
}
