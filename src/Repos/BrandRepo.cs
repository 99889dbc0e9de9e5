/*
 * Reads and writes brands through BaseRepo's HTTP helpers and turns BrandDTO and BrandExtDTO
 * answers into Brand models with ConsoleModelConvertor. POS permission levels, POS users and a
 * check on the brand's Unlayer library go to sub-routes of "brand". Each call makes one request,
 * and nothing is cached.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

/// <summary>
/// Brands and their POS users, on the console API under "brand".
/// </summary>
public class BrandRepo : BaseRepo, IBrandRepo
{
    public BrandRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    public async Task<Brand> GetBrandByIdAsync(string id)
    {
        return ConsoleModelConvertor.BrandFromDTO(await ApiGetMethod<BrandDTO>($"brand/{id}"));
    }

    public async Task<List<Brand>> GetBrandsAsync()
    {
        var dtos = await ApiGetMethod<List<BrandDTO>>("brand");
        // A null answer gives an empty list, so callers can always enumerate; the single-brand
        // getters instead pass whatever came back straight to the convertor.
        return dtos?.Select(x => ConsoleModelConvertor.BrandFromDTO(x)).ToList() ?? new List<Brand>();
    }

    public async Task<Brand> CreateBrandAsync(BrandDTO brand)
    {
        return ConsoleModelConvertor.BrandFromDTO(await ApiPostMethod<BrandDTO, BrandDTO>("brand", brand));
    }

    public async Task<bool> SaveBrandAsync(BrandDTO brand)
    {
        return await ApiPatchMethod("brand", brand);
    }

    public async Task<Brand> GetBrandExtByIdAsync(string id)
    {
        // Uses the "ext" route and BrandFromDTOExt, so the Brand returned is built from the
        // extended DTO rather than the plain one.
        return ConsoleModelConvertor.BrandFromDTOExt(await ApiGetMethod<BrandExtDTO>($"brand/ext/{id}"));
    }

    public async Task<List<PermissionLevelPosDTO>> GetPermissionLevelsAsync(int? userEmpId)
    {
        // When userEmpId is null the interpolated segment is empty, giving the route
        // "brand/pos_perm_levels/".
        return await ApiGetMethod<List<PermissionLevelPosDTO>>($"brand/pos_perm_levels/{userEmpId}") ?? new List<PermissionLevelPosDTO>();
    }

    public async Task<int?> UpsertPosUser(UserPosDTO user)
    {
        return await ApiPostMethod<int?, UserPosDTO>("brand/pos_user", user);
    }

    public async Task<bool> IsUnlayerCustomeLibConfigured(string id)
    {
        return await ApiGetMethod<bool>($"brand/{id}/unlayer");
    }
}
