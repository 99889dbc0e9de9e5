/*
 * Sends email through two API endpoints: one for many recipients without attachments, and one for
 * a single mail with attachments. Both post an EmailDTO and return the API's reply as a string.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

public class EmailSenderRepo : BaseRepo, IEmailSenderRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public EmailSenderRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    /// <inheritdoc cref="IEmailSenderRepo.SendMultiEmailWithNoAttachmentAsync(EmailDTO)" />
    public async Task<string> SendMultiEmailWithNoAttachmentAsync(EmailDTO mail)
    {
        // Posts to emailsender/MultiSendNoAttach and reads the reply as a string.
        return await ApiPostMethod<string, EmailDTO>("emailsender/MultiSendNoAttach", mail);
    }

    /// <inheritdoc cref="IEmailSenderRepo.SendSingleEmailWithAttachmentAsync(EmailDTO)" />
    public async Task<string> SendSingleEmailWithAttachmentAsync(EmailDTO mail)
    {
        // Takes the same DTO type as the multi-send call but posts to a different route,
        // emailsender/singleAttach.
        return await ApiPostMethod<string, EmailDTO>("emailsender/singleAttach", mail);
    }
}
