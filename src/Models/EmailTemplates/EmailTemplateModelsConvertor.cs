/*
 * Maps email template records between the DTO shape and the EmailTemplate model. The two
 * DTO-to-model methods copy the stored fields one to one and add derived display fields. These are
 * the type name localized for a culture code, the subject parsed from JSON into a list of
 * localized texts, and the tag names joined into one string. The list method applies the same
 * mapping as the single-item method to each element. The model-to-DTO method copies the stored
 * fields back but sends an empty type and an empty tag-name list, so the derived values are
 * dropped.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Collections.Immutable;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.EmailTemplates;
using System.Linq;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Model.Localization;

namespace App_ConsoleDx.Models.EmailTemplates
{
    public static class EmailTemplateModelsConvertor
    {
        #region Converting DTO to Model

        /// <summary>
        /// Returns a new list in input order; an empty sequence yields an empty list. Its field
        /// mapping matches DtoToSingleEmailTemplate, so a change to one must be repeated in the
        /// other.
        /// </summary>
        public static List<EmailTemplate> DtoToEmailTemplate(IEnumerable<EmailTemplateDTO> templateDTOs, string cultureCode)
        {
            var result = new List<EmailTemplate>();
            foreach (var emailTemplateDTO in templateDTOs)
            {
                // Type.Name is read as a JSON array of LocalizedText and resolved by Localizer for
                // cultureCode; a null Type or empty name gives an empty string. Subject is kept
                // raw and also parsed into SubjectsList. Tag names ["a","b"] become "a,b", while
                // null or none give an empty string.
                var emailTemplate = new EmailTemplate
                {
                    BrandId = emailTemplateDTO.BrandId,
                    Id = emailTemplateDTO.Id,
                    Bodies = emailTemplateDTO.Bodies,
                    EmailTemplateTypeId = emailTemplateDTO.EmailTemplateTypeId,
                    TemplateType = emailTemplateDTO.Type == null || string.IsNullOrEmpty(emailTemplateDTO.Type.Name) ? string.Empty : Localizer.Localize(JsonConvert.DeserializeObject<IEnumerable<LocalizedText>>(emailTemplateDTO.Type.Name), cultureCode),
                    IsCorporateOnly = emailTemplateDTO.IsCorporateOnly,
                    IsDeleted = emailTemplateDTO.IsDeleted,
                    TemplateTags = emailTemplateDTO.TemplateTags,
                    Name = emailTemplateDTO.Name,
                    Subject = emailTemplateDTO.Subject,
                    SubjectsList = JsonConvert.DeserializeObject<List<LocalizedText>>(emailTemplateDTO.Subject),
                    TemplateTagNames = emailTemplateDTO.TemplateTagNames != null && emailTemplateDTO.TemplateTagNames.Any() ? string.Join(",", emailTemplateDTO.TemplateTagNames) : string.Empty,
                    
                };
                result.Add(emailTemplate);
            }
            return result;
        }
        
        /// <summary>
        /// Same rules as the list method, applied to one DTO.
        /// </summary>
        public static EmailTemplate DtoToSingleEmailTemplate(EmailTemplateDTO et, string cultureCode)
        {
            var emailTemplate =  new EmailTemplate
            {
                BrandId = et.BrandId,
                Id = et.Id,
                Bodies = et.Bodies,
                EmailTemplateTypeId = et.EmailTemplateTypeId,
                TemplateType = et.Type == null || string.IsNullOrEmpty(et.Type.Name) ? string.Empty : Localizer.Localize(JsonConvert.DeserializeObject<IEnumerable<LocalizedText>>(et.Type.Name), cultureCode),
                IsCorporateOnly = et.IsCorporateOnly,
                IsDeleted = et.IsDeleted,
                TemplateTags = et.TemplateTags,
                Name = et.Name,
                Subject = et.Subject,
                SubjectsList = JsonConvert.DeserializeObject<List<LocalizedText>>(et.Subject),
                TemplateTagNames = et.TemplateTagNames != null && et.TemplateTagNames.Any() ? string.Join(",", et.TemplateTagNames) : string.Empty
            };
            
            return emailTemplate;
        }
        #endregion

        #region converting model to DTO
        public static EmailTemplateDTO TemplatesToDto(EmailTemplate template)
        {
            // The id of an attached EmailTemplateType object wins over the stored
            // EmailTemplateTypeId. Type and TemplateTagNames are fresh empty values rather than
            // converted back. Subject is sent as its raw string, not rebuilt from SubjectsList.
            var emailTemplateDTO = new EmailTemplateDTO
            {
                Id = template.Id,
                BrandId = template.BrandId,
                Subject = template.Subject,
                Bodies = template.Bodies,
                EmailTemplateTypeId = template.EmailTemplateType != null ? template.EmailTemplateType.Id : template.EmailTemplateTypeId,
                IsCorporateOnly = template.IsCorporateOnly,
                IsDeleted = template.IsDeleted,
                TemplateTags = template.TemplateTags,
                Name = template.Name,
                Type = new TemplateType(),
                TemplateTagNames = new List<string>()
            };
            return emailTemplateDTO;
        }
        #endregion
    }
}
