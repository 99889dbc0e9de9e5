/*
 * Wraps the price push API: reading a brand's pushes, reading the price groups for one store, and
 * posting an action on a push. Pushes are PushTypedDTO values typed with price push meta and info,
 * and each call goes through a base class helper named for its HTTP verb.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

public class PricePushRepo : BaseRepo, IPricePushRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public PricePushRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler) 
        : base(http, config, tokenProvider, tokenHandler, false)
    { }


    /// <inheritdoc cref="IPricePushRepo.GetPricePushesByBrandIdAsync(string)" />
    public async Task<List<PushTypedDTO<PricePushMeta, PricePushInfo>>> GetPricePushesByBrandIdAsync(string id)
    {
        // The parameter is the brand id, so "b1" reads pricepush/b1.
        return await ApiGetMethod<List<PushTypedDTO<PricePushMeta, PricePushInfo>>>($"pricepush/{id}");
    }

    /// <inheritdoc cref="IPricePushRepo.GetPriceGroupsByStoreKeyAsync(string, string)" />
    public async Task<IEnumerable<PriceGroupDTO>> GetPriceGroupsByStoreKeyAsync(string brandId, string storeKey)
    {
        // Both segments are used as the caller gives them, so brand "b1" and store "s7" give
        // pricegroup/b1/s7.
        return await ApiGetMethod<IEnumerable<PriceGroupDTO>>($"pricegroup/{brandId}/{storeKey}");
    }

    /// <inheritdoc cref="IPricePushRepo.ExecuteActionAsync(PushActionPost{PricePushMeta, PricePushInfo})" />
    public async Task<PushTypedDTO<PricePushMeta, PricePushInfo>?> ExecuteActionAsync(PushActionPost<PricePushMeta, PricePushInfo> action)
    {
        // The brand comes from action.Push, so both action and its Push must be non-null or
        // building the route throws before any request. The reply may be null.
        return await ApiPostMethod<PushTypedDTO<PricePushMeta, PricePushInfo>, PushActionPost<PricePushMeta, PricePushInfo>>
            ($"pricepush/{action.Push.BrandId}/push/action", action);
    }
}
