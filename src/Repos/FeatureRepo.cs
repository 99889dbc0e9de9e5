/*
 * Reads the feature list from the API and maps each FeatureDTO to the console Feature model with
 * ConsoleModelConvertor.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

public class FeatureRepo : BaseRepo, IFeatureRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public FeatureRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    /// <summary>
    /// Returns a list that is never null, in the order the API sent the features.
    /// </summary>
    public async Task<List<Feature>> GetFeaturesAsync()
    {
        List<FeatureDTO>? dtos = await ApiGetMethod<List<FeatureDTO>>($"feature");

        // A null reply from ApiGetMethod gives an empty list, not null.
        if (dtos != null)
        {
            return dtos.Select(x =>
            {
                return ConsoleModelConvertor.FeatureFromDTO(x);
            }).ToList();
        }
        return new List<Feature>();
    }
}
