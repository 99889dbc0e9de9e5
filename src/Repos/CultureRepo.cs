/*
 * Fetches one brand's culture list from the API through the shared base repository, which holds
 * the HTTP client, configuration and token handler passed in here.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

/// <inheritdoc cref="ICultureRepo" />
public class CultureRepo : BaseRepo, ICultureRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public CultureRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider,
        AccessTokenHandlerService tokenHandler) : base(http, config, tokenProvider, tokenHandler, false) { }


    /// <inheritdoc cref="ICultureRepo.GetCulturesAsync(string)" />
    public async Task<List<Models.Culture>> GetCulturesAsync(string brandId)
    {
        // The brand id goes into the route as given; for example, "b1" gives culture/b1.
        return await ApiGetMethod<List<Models.Culture>>($"culture/{brandId}");
    }
}
