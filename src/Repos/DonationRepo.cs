/*
 * Wraps the donation endpoints of the API: listing, reading, creating, saving and deleting
 * donations, reading and creating a donation's store data, and uploading an image. Each method
 * builds a route and passes it, with any body, to a base class helper named for the HTTP verb,
 * then returns that helper's result.
 */
using System.Net.Http.Headers;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Error;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos;

public class DonationRepo : BaseRepo, IDonationRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public DonationRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider,
        AccessTokenHandlerService tokenHandler) : base(http, config, tokenProvider, tokenHandler, false)
    { }

    /// <inheritdoc cref="IDonationRepo.GetAllDonationsAsync(string)" />
    public async Task<IEnumerable<DonationDTO>> GetAllDonationsAsync(string brandId)
    {
        // The brand id picks the donations, so brand "b1" reads donation/b1. The list comes back
        // typed as IEnumerable.
        return await ApiGetMethod<List<DonationDTO>>($"donation/{brandId}");
    }

    /// <inheritdoc cref="IDonationRepo.GetDonationStoreAsync(string, int)" />
    public async Task<DonationStore_CreateDTO?> GetDonationStoreAsync(string brandId, int donId)
    {
        // Both ids are route segments, so brand "b1" and donation 42 give donation/stores/b1/42.
        // The result may be null.
        return await ApiGetMethod<DonationStore_CreateDTO>($"donation/stores/{brandId}/{donId}");
    }


    /// <inheritdoc cref="IDonationRepo.CreateDonationStoreAsync(string, DonationStore_CreateDTO)" />
    public async Task<DonationStore_CreateDTO> CreateDonationStoreAsync(string brandId, DonationStore_CreateDTO donation)
    {
        // Store data is posted to the brand's donation route, not to donation/stores. The DTO the
        // API sends back is returned.
        return await ApiPostMethod<DonationStore_CreateDTO, DonationStore_CreateDTO>($"donation/{brandId}", donation);
    }


    /// <inheritdoc cref="IDonationRepo.GetDonationByIdAsync(string, int)" />
    public async Task<DonationDTO> GetDonationByIdAsync(string brandId, int donationId)
    {
        return await ApiGetMethod<DonationDTO>($"donation/{brandId}/{donationId}");
    }

    /// <inheritdoc cref="IDonationRepo.CreateDonationAsync(DonationDTO)" />
    public async Task<DonationDTO> CreateDonationAsync(DonationDTO donation)
    {
        // This route has no brand segment. It is plain donation, and the whole DTO is the body.
        return await ApiPostMethod<DonationDTO, DonationDTO>("donation", donation);
    }

    /// <inheritdoc cref="IDonationRepo.SaveDonationAsync(DonationDTO)" />
    public async Task<bool> SaveDonationAsync(DonationDTO donation)
    {
        // Saving uses PATCH on the same route and reports only a bool.
        return await ApiPatchMethod<DonationDTO>("donation", donation);
    }

    /// <inheritdoc cref="IDonationRepo.DeleteDonationAsync(DonationDTO)" />
    public async Task<bool> DeleteDonationAsync(DonationDTO donation)
    {
        return await ApiDeleteMethod<DonationDTO>("donation", donation);
    }

    /// <summary>
    /// The route is built by concatenation, so brandId "b1" and donId "42" give
    /// donation/PostImage/b1/42. The raw bytes go to ApiPostImageMethod, and its string result is
    /// returned.
    /// </summary>
    public async Task<string> PostImageAsync(byte[] bytes, string brandId, string donId)
    {
        return await ApiPostImageMethod("donation/PostImage/" + brandId + "/" + donId, bytes);
    }
}
