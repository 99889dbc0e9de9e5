/*
 * Wraps the email template API: tags, template types and keywords by culture code, and creating,
 * cloning, editing, deleting, recovering, reading and filtering templates. Most methods build a
 * route with a query string and pass it to the base class helper for the HTTP verb. The filter
 * methods share the isCorporateOnly and all flags, and all defaults to false. GetAWSObjectsAsync
 * is the only method that builds its own request, against a second base address read from
 * configuration in the constructor; it throws ApiException on any status that is not a success.
 */
using App_ConsoleDx.Models.AWS;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.EmailTemplates;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Newtonsoft.Json;
using System.Net;

namespace App_ConsoleDx.Repos;

/// <inheritdoc cref="IEmailTemplatesRepo" />
public class EmailTemplateRepo : BaseRepo, IEmailTemplatesRepo
{
    /// <summary>
    /// Base address used only by GetAWSObjectsAsync. It is empty until the constructor runs, then
    /// holds whatever the configuration key returns, which is null if the key is missing.
    /// </summary>
    private string _awsUrl = string.Empty;

    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public EmailTemplateRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AppStateService appState, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    {
        // The value is read once, so a later change to this setting is not seen by this instance.
        _awsUrl = Config.GetSection("ApiEndpoints:MomsApi").Value;
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.CreateTagAsync(Tag)" />
    public async Task<int> CreateTagAsync(Tag tag)
    {
        // Returns the int the API sends back for the new tag.
        return await ApiPostMethod<int, Tag>($"EmailTemplate/createTag", tag);
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.DeleteTagAsync(int)" />
    public async Task<int> DeleteTagAsync(int emailTemplateTagId)
    {
        // The id travels twice, in the query and as the POST body; for example, 5 gives
        // EmailTemplate/deleteTag/?emailTemplateTagId=5 with body 5.
        return await ApiPostMethod<int, int>($"EmailTemplate/deleteTag/?emailTemplateTagId={emailTemplateTagId}", emailTemplateTagId);
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.GetTagsAsync(string)" />
    public async Task<IEnumerable<Tag>> GetTagsAsync(string brandId)
    {
        // Gets the tags for a whole brand. GetTagsByTemplateIdAsync uses the same getTags path
        // with an emailTemplateId query instead.
        return await ApiGetMethod<IEnumerable<Tag>>($"EmailTemplate/getTags/?brandId={brandId}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.GetTagsByTemplateIdAsync(int)" />
    public async Task<IEnumerable<TemplateTag>> GetTagsByTemplateIdAsync(int emailTemplateId)
    {
        return await ApiGetMethod<IEnumerable<TemplateTag>>($"EmailTemplate/getTags/?emailTemplateId={emailTemplateId}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.GetTypesAsync(string)" />
    public async Task<IEnumerable<KeyedItemDTO>> GetTypesAsync(string cultureCode)
    {
        // The query key is culturCode, exactly as written here. GetKeyWordsAsync uses the same
        // key.
        return await ApiGetMethod<IEnumerable<KeyedItemDTO>>($"EmailTemplate/types/?culturCode={cultureCode}");
    }


    /// <inheritdoc cref="IEmailTemplatesRepo.GetKeyWordsAsync(string)" />
    public async Task<IEnumerable<KeyedItemDTO>> GetKeyWordsAsync(string cultureCode)
    {
        return await ApiGetMethod<IEnumerable<KeyedItemDTO>>($"EmailTemplate/keyWords/?culturCode={cultureCode}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.CreateTemplateAsync(EmailTemplateDTO)" />
    public async Task<int> CreateTemplateAsync(EmailTemplateDTO emailTemplate)
    {
        return await ApiPostMethod<int, EmailTemplateDTO>($"EmailTemplate/createTemplate", emailTemplate);
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.CloneTemplateAsync(string, int)" />
    public async Task<int> CloneTemplateAsync(string brandId, int id)
    {
        // As with deleteTag, the id goes in both the query and the body; brand "b1" and id 9 give
        // EmailTemplate/clone/?brandId=b1&id=9 with body 9.
        return await ApiPostMethod<int, int>($"EmailTemplate/clone/?brandId={brandId}&id={id}", id);
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.EditTemplateAsync(EmailTemplateDTO)" />
    public async Task<int> EditTemplateAsync(EmailTemplateDTO emailTemplate)
    {
        // Editing uses PATCH with the full DTO as the body and reads an int back.
        return await ApiPatchMethod<int, EmailTemplateDTO>($"EmailTemplate/editTemplate", emailTemplate);
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.DeleteTemplateAsync(int)" />
    public async Task<int> DeleteTemplateAsync(int templateId)
    {
        // The DELETE sends the template id both in the query and as a body.
        return await ApiDeleteMethod<int, int>($"EmailTemplate/deleteTemplate/?templateId={templateId}", templateId);
    }
    /// <inheritdoc cref="IEmailTemplatesRepo.RecoverTemplateAsync(int)" />
    public async Task<int> RecoverTemplateAsync(int templateId)
    {
        // Recovery is a PUT with no body, so only the query names the template.
        return await ApiPutMethod<int>($"EmailTemplate/recoverTemplate/?templateId={templateId}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.GetTemplateById(string, int)" />
    public async Task<EmailTemplateDTO?> GetTemplateById(string brandId, int emailTemplateId)
    {
        // Brand and template id are route segments. The result may be null.
        return await ApiGetMethod<EmailTemplateDTO>($"EmailTemplate/template/{brandId}/{emailTemplateId}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.GetTemplatesAsync(string, bool, bool)" />
    public async Task<IEnumerable<EmailTemplateDTO>> GetTemplatesAsync(string brandId, bool isCorporateOnly, bool all = false)
    {
        // Interpolation turns the booleans into True or False, giving for example
        // isCorporateOnly=True&all=False.
        return await ApiGetMethod<IEnumerable<EmailTemplateDTO>>($"EmailTemplate/templates/?brandId={brandId}&isCorporateOnly={isCorporateOnly}&all={all}");
    }
    /// <inheritdoc cref="IEmailTemplatesRepo.FilterTemplatesByTags(string, int[], bool, bool)" />
    public async Task<IEnumerable<EmailTemplateDTO>> FilterTemplatesByTags(string brandId, int[] ids, bool isCorporateOnly, bool all = false)
    {
        // Tag ids are sent as JSON array text. For ids {3, 7}, serializing gives [3,7], which
        // HtmlEncode leaves unchanged, so the route holds tags=[3,7]; an empty array gives [].
        var filterString = WebUtility.HtmlEncode(JsonConvert.SerializeObject(ids));
        return await ApiGetMethod<IEnumerable<EmailTemplateDTO>>($"EmailTemplate/filterByTags/?brandId={brandId}" +
            $"&tags={filterString}&isCorporateOnly={isCorporateOnly}&all={all}");
    }
    /// <inheritdoc cref="IEmailTemplatesRepo.FilterTemplatesByTagsAndName(string, string, int[], bool, bool)" />
    public async Task<IEnumerable<EmailTemplateDTO>> FilterTemplatesByTagsAndName(string brandId, string templateName, int[] ids, bool isCorporateOnly, bool all = false)
    {
        // The tags are encoded the same way as in FilterTemplatesByTags, and the name narrows the
        // result further.
        var filterString = WebUtility.HtmlEncode(JsonConvert.SerializeObject(ids));
        // The template name is URL encoded, so a name with an ampersand or hash keeps the query
        // whole.
        return await ApiGetMethod<IEnumerable<EmailTemplateDTO>>($"EmailTemplate/filterByTagsAndName/?brandId={brandId}" +
            $"&tags={filterString}&name={Uri.EscapeDataString(templateName ?? string.Empty)}&isCorporateOnly={isCorporateOnly}&all={all}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.FilterTemplatesByName(string, string, bool, bool)" />
    public async Task<IEnumerable<EmailTemplateDTO>> FilterTemplatesByName(string brandId, string templateName, bool isCorporateOnly, bool all = false)
    {
        // A null name is sent as an empty name= value instead of throwing.
        return await ApiGetMethod<IEnumerable<EmailTemplateDTO>>($"EmailTemplate/filterByName/?brandId={brandId}" +
            $"&name={Uri.EscapeDataString(templateName ?? string.Empty)}&isCorporateOnly={isCorporateOnly}&all={all}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.FilterDeletedTemplatesAsync(string, bool, bool)" />
    public async Task<IEnumerable<EmailTemplateDTO>> FilterDeletedTemplatesAsync(string brandId, bool isCorporateOnly, bool all = false)
    {
        // The deleted and active filters differ only in their route and take the same flags.
        return await ApiGetMethod<IEnumerable<EmailTemplateDTO>>($"EmailTemplate/filterDeleted/?brandId={brandId}&isCorporateOnly={isCorporateOnly}&all={all}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.FilterActiveTemplatesAsync(string, bool, bool)" />
    public async Task<IEnumerable<EmailTemplateDTO>> FilterActiveTemplatesAsync(string brandId, bool isCorporateOnly, bool all = false)
    {
        return await ApiGetMethod<IEnumerable<EmailTemplateDTO>>($"EmailTemplate/filterActive/?brandId={brandId}&isCorporateOnly={isCorporateOnly}&all={all}");
    }

    /// <inheritdoc cref="IEmailTemplatesRepo.GetAWSObjectsAsync" />
    public async Task<IEnumerable<AWSObject>> GetAWSObjectsAsync()
    {
        //make bearer token
        var token = await GetAccessTokenAsync();

        // build request URI
        UriBuilder builder = new UriBuilder($"{_awsUrl}/{ApiVersion}/AWSObject");

        //create the request message
        HttpRequestMessage httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Get, builder.ToString(), token);

        //send the request and get back our http response 
        HttpResponseMessage response = await Http.SendAsync(httpRequestMessage);

        //get response content 
        var responseText = await response.Content.ReadAsStringAsync();
        // The body is read before the status check but is parsed only on success, and the parsed
        // value is returned as is.
        if (response.IsSuccessStatusCode)
        {
            //try to parse returned json to a List<T>
            var returned = JsonConvert.DeserializeObject<IEnumerable<AWSObject>>(responseText);

            return returned;
        }

        // On failure, only the status code goes into the exception; the body read above is not
        // used.
        throw new ApiException(response.StatusCode);
    }
}
