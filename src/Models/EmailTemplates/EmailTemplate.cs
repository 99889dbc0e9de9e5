/*
 * Holds an email template as edited in the console, together with the lookup lists its form needs.
 * Name and the English and Spanish subjects are checked by data annotations whose messages come
 * from the Resource file. The model also carries the template type, tags, per-language bodies in
 * both design and HTML form, and several display strings. EmailTemplateBody carries one template's
 * HTML and JSON bodies per language under snake_case JSON keys.
 */
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.EmailTemplates;
using System.ComponentModel.DataAnnotations;
using Lib_Common.Shared.Model;
using App_ConsoleDx.Shared.ResourceFiles;

namespace App_ConsoleDx.Models.EmailTemplates
{
    public class EmailTemplate
    {
        public int Id { get; set; }

        [Required(ErrorMessageResourceName = "ValidatorMsg_EmailTemplatesName", ErrorMessageResourceType = typeof(Resource))]
        [RegularExpression(@"^.{1,60}$", ErrorMessageResourceName = "ValidatorMsg_EnterLessThan60Chars", ErrorMessageResourceType = typeof(Resource))]
        public string Name { get; set; }

        [Required(ErrorMessageResourceName = "ValidatorMsg_EmailTemplatesSubjectEn", ErrorMessageResourceType = typeof(Resource))]
        [RegularExpression(@"^.{1,1000}$", ErrorMessageResourceName = "ValidatorMsg_EnterLessThan1000Chars", ErrorMessageResourceType = typeof(Resource))]
        public string SubjectEn { get; set; }

        /// <summary>
        /// With no Required attribute, SubjectSp may be left empty. A supplied value must still be
        /// a single line of at most 1000 characters.
        /// </summary>
        [RegularExpression(@"^.{1,1000}$", ErrorMessageResourceName = "ValidatorMsg_EnterLessThan1000Chars", ErrorMessageResourceType = typeof(Resource))]
        public string SubjectSp { get; set; }

        [Required(ErrorMessageResourceName = "ValidatorMsg_EmailTemplatesType", ErrorMessageResourceType = typeof(Resource))]
        public KeyedItemDTO EmailTemplateType { get; set; }

        public IEnumerable<TemplateTag> TemplateTags { get; set; }

        public string BrandId { get; set; }

        public bool IsCorporateOnly { get; set; } = false;

        public bool IsDeleted { get; set; } = false;

        public IEnumerable<KeyedItemDTO> Types { get; set; }

        public IEnumerable<KeyedItemDTO> KeyWords { get; set; }

        public IEnumerable<Lib_Common.Shared.Dto.EmailBodyDTO> Bodies { get; set; }

        public string? EmailBodyDesignEn { get; set; }

        public string? EmailBodyDesignSp { get; set; }

        public string? EmailBodyHtmlEn { get; set; }

        public string? EmailBodyHtmlSp { get; set; }

        public IEnumerable<Tag> Tags { get; set; }

        /// <summary>
        /// Starts as an empty list so code can add to or enumerate it on a new instance, unlike
        /// Tags, which stays null until set.
        /// </summary>
        public IEnumerable<Tag> SelectedTags { get; set; } = new List<Tag>();

        public string TemplateType { get; set; }

        public string TemplateTagNames { get; set; }

        public string Subject { get; set; }

        public List<LocalizedText> SubjectsList { get; set; }

        public int EmailTemplateTypeId { get; set; }
    }

    public class EmailTemplateBody
    {
        /// <summary>
        /// Newtonsoft.Json maps these properties to the keys id, en_body, sp_body, en_json and
        /// sp_json in both directions.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("id")]
        public int Id { get; set; }
        [Newtonsoft.Json.JsonProperty("en_body")]
        public string? HtmlEn { get; set; }
        [Newtonsoft.Json.JsonProperty("sp_body")]
        public string? HtmlSp { get; set; }
        [Newtonsoft.Json.JsonProperty("en_json")]
        public string? JsonEn { get; set; }
        [Newtonsoft.Json.JsonProperty("sp_json")]
        public string? JsonSp { get; set; }
    }
}
