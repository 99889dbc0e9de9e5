/*
 * Reads reference geography from the API (countries, a country's regions and timezones) and maps
 * each DTO to a console model with ConsoleModelConvertor. Each of the three methods turns a null
 * reply into an empty list.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

public class GeoRepo : BaseRepo, IGeoRepo
{
    /// <inheritdoc />
    public GeoRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    public async Task<List<Country>> GetCountriesAsync()
    {
        // Countries come from geo/country and are converted one by one, keeping the API's order.
        List<CountryDTO>? dtos = await ApiGetMethod<List<CountryDTO>>("geo/country");
        if (dtos != null)
        {
            return dtos.Select(x =>
            {
                return ConsoleModelConvertor.CountryFromDTO(x);
            }).ToList();
        }

        return new List<Country>();
    }

    public async Task<List<Region>> GetRegionsByCountryAsync(short countryId)
    {
        // The short id is a route segment, so 4 gives geo/country/4/regions.
        List<RegionDTO>? dtos = await ApiGetMethod<List<RegionDTO>>($"geo/country/{countryId}/regions");
        if (dtos != null)
        {
            return dtos.Select(x =>
            {
                return ConsoleModelConvertor.RegionFromDTO(x);
            }).ToList();
        }

        return new List<Region>();
    }

    public async Task<List<Timezone>> GetTimezonesAsync()
    {
        // Timezones come from geo/tz and are converted the same way as countries.
        List<TimezoneDTO>? dtos = await ApiGetMethod<List<TimezoneDTO>>("geo/tz");
        if (dtos != null)
        {
            return dtos.Select(x =>
            {
                return ConsoleModelConvertor.TimezoneFromDTO(x);
            }).ToList();
        }

        return new List<Timezone>();
    }
}
