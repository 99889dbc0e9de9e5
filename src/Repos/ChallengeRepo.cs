/*
 * Fetches a brand's challenges from "challenge/{brandId}" through BaseRepo's GET helper.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

public class ChallengeRepo : BaseRepo, IChallengeRepo
{
    /// <inheritdoc cref="BaseRepo" />
    public ChallengeRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    /// <inheritdoc cref="IChallengeRepo.GetChallengesByBrandStoreChallengeGroupId(string)" />
    public async Task<IEnumerable<ChallengeDTO>> GetChallengesByBrandStoreChallengeGroupId(string brandId)
    {
        // There is no empty-list fallback here, unlike most list reads in the other repos, so a
        // null answer reaches the caller as null.
        return await ApiGetMethod<IEnumerable<ChallengeDTO>>($"challenge/{brandId}");
    }
}
