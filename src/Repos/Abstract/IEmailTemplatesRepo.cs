using System.Collections.Generic;
using System.Threading.Tasks;
using App_ConsoleDx.Models.AWS;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.EmailTemplates;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface class providing access to data layer for email templates
    /// </summary>
    public interface IEmailTemplatesRepo
    {
        /// <summary>
        /// Creates an email template record with meta data and a static copy of an email template itself
        /// </summary>
        /// <param name="emailTemplate">An <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> containing all data required to create an email</param>
        /// <returns>An integer - a cloned emmailtemplateId</returns>
        Task<int> CreateTemplateAsync(EmailTemplateDTO emailTemplate);

        /// <summary>
        /// Clones an email template and all of its attributes to a new template
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="id">A unique identifier of the email template to clone</param>
        /// <returns>An integer - a cloned emmailtemplateId which is equal with EmailTemplateId of existed EmailTemplate</returns>
        Task<int> CloneTemplateAsync(string brandId, int id);

        /// <summary>
        /// Saves email template to exisitng email template record
        /// </summary>
        /// <param name="emailTemplate">An <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> containing all data required to update an email</param>
        /// <returns>An integer - an emailtemplateId</returns>
        Task<int> EditTemplateAsync(EmailTemplateDTO emailTemplate);

        /// <summary>
        /// Deletes (soft delete) existing email template record
        /// </summary>
        /// <param name="templateId">An integer - an emailtemplateId</param>
        /// <returns>An integer - an emailtemplateId</returns>
        Task<int> DeleteTemplateAsync(int templateId);

        /// <summary>
        /// Recovers (soft delete) existing email template record 
        /// </summary>
        /// <param name="templateId">An integer - an emailtemplateId</param>
        /// <returns>An integer - an emailtemplateId</returns>
        Task<int> RecoverTemplateAsync(int templateId);

        /// <summary>
        /// Gets a single email templae object by its ID
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="emailTemplateId">A unique identifier of an email templaet</param>
        /// <returns>An email <see cref="EmailTemplateDTO">Email Tempalte DTO<see/></returns>
        Task<EmailTemplateDTO> GetTemplateById(string brandId, int emailTemplateId);

        /// <summary>
        /// Gets a list of templates related to a given brandID
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="isCorporateOnly">Indicates whether to fetch templates for listed brands or for only brand to which user has permmissions</param>
        /// <returns>A enumerable list of containing an <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> of templates</returns>
        Task<IEnumerable<EmailTemplateDTO>> GetTemplatesAsync(string brandId, bool isCorporateOnly, bool all);

        /// <summary>
        /// Filters templates by by brandID and delete date
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="isCorporateOnly">Indicates whether to fetch templates for listed brands or for only brand to which user has permmissions</param>
        /// <returns>A list of containing an <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> of filtered templates</returns>
        Task<IEnumerable<EmailTemplateDTO>> FilterDeletedTemplatesAsync(string brandId, bool isCorporateOnly, bool all);

        /// <summary>
        /// Filters templates by by brandID and active state
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="isCorporateOnly">Indicates whether to fetch templates for listed brands or for only brand to which user has permmissions</param>
        /// <returns>A list of containing an <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> of filtered templates</returns>
        Task<IEnumerable<EmailTemplateDTO>> FilterActiveTemplatesAsync(string brandId, bool isCorporateOnly, bool all);

        /// <summary>
        /// Filters templates by template tags and brandId
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it.</param>
        /// <param name="ids">An array of tags to filter templates.</param>
        /// <param name="isCorporateOnly">Indicates whether to fetch templates for listed brands or for only brand to which user has permmissions</param>
        /// <returns>A list of containing an <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> of filtered templates depending on template tag and brandId.</returns>
        Task<IEnumerable<EmailTemplateDTO>> FilterTemplatesByTags(string brandId, int[] ids, bool isCorporateOnly, bool all);

        /// <summary>
        /// Filters templates by template tags and template name
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="templateName">A template name to filter templates.</param>
        /// <param name="ids">An array of tags to filter templates.</param>
        /// <param name="isCorporateOnly">Indicates whether to fetch templates for listed brands or for only brand to which user has permmissions</param>
        /// <returns> A list of containing an <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> of templates depending on template tags and template name (based on a match).</returns>
        Task<IEnumerable<EmailTemplateDTO>> FilterTemplatesByTagsAndName(string brandId, string templateName, int[] ids, bool isCorporateOnly, bool all);

        /// <summary>
        /// Filters templates by template name
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <param name="templateName">A name of template to search for.</param>
        /// <param name="isCorporateOnly">Indicates whether to fetch templates for listed brands or for only brand to which user has permmissions</param>
        /// <returns>A list of containing an <see cref="EmailTemplateDTO">Email Tempalte DTO<see/> of templates depending on template tags and template name (based on a match).</returns>
        Task<IEnumerable<EmailTemplateDTO>> FilterTemplatesByName(string brandId, string templateName, bool isCorporateOnly, bool all);

        /// <summary>
        /// Gets a list of tags, related to each template
        /// </summary>
        /// <param name="emailTemplateId">A unique identifier of email templates</param>
        /// <returns>A list of EmailTemplate tags.</returns>
        Task<IEnumerable<TemplateTag>> GetTagsByTemplateIdAsync(int emailTemplateId);

        /// <summary>
        /// Gets all tags relevant only to given brand
        /// </summary>
        /// <param name="brandId">A unique identifier of a brand that provides authorization to email tempaltes assigned to it</param>
        /// <returns>A list of tags</returns>
        Task<IEnumerable<Tag>> GetTagsAsync(string brandId);

        /// <summary>
        /// Creates a tag, related to a given brand
        /// </summary>
        /// <param name="tag">A unique identifier of a brand that provides authorization to email tempaltes assigned to it and a name of a tag.</param>
        /// <returns>An integer value - newly created tag id.</returns>
        Task<int> CreateTagAsync(Tag tag);

        /// <summary>
        /// Soft deletes a tag, related to a given email template
        /// </summary>
        /// <param name="emailTemplateTagId">Unque identifier of a tag to soft delete.</param>
        /// <returns>An integer value - deleted tag id.</returns>
        Task<int> DeleteTagAsync(int emailTemplateTagId);


        /// <summary>
        /// Gets a list email template types.
        /// </summary>
        /// <param name="cultureCode">Unique identifier of a culture.</param>
        /// <returns>A list of KeyItem DTO with keys and values for email template types based on culture.</returns>
        Task<IEnumerable<KeyedItemDTO>> GetTypesAsync(string cultureCode);

        /// <summary>
        /// Gets a list email template keywords.
        /// </summary>
        /// <param name="cultureCode">Unique identifier of a culture.</param>
        /// <returns>A list of KeyItem DTO with keys and values for email template keywords based on culture.</returns>
        Task<IEnumerable<KeyedItemDTO>> GetKeyWordsAsync(string cultureCode);

        /// <summary>
        /// Gets all objects in AWS
        /// </summary>
        /// <returns>An enumerable list of objects in AWS</returns>
        Task<IEnumerable<AWSObject>> GetAWSObjectsAsync();
    }
}
