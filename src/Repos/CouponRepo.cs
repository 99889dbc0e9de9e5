/*
 * Talks to two API areas for one brand. "coupon" serves coupons, their codes, code channels and
 * store detail data. "couponpush" serves coupon pushes, their edit and global data, and push
 * actions. Pushes travel as PushTypedDTO with CouponPushMeta and CouponPushInfo as its type
 * arguments, and list reads fall back to an empty list when the answer is null.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Coupon;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos;

/// <summary>
/// Coupons, their codes and channels, and coupon pushes; pushes are typed by CouponPushMeta and CouponPushInfo.
/// </summary>
public class CouponRepo : BaseRepo, ICouponRepo
{
    /// <inheritdoc cref="BaseRepo" />
    public CouponRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    public async Task<List<CouponCode>> GetCouponCodesByIdAsync(string brandId, int couponId)
        => await ApiGetMethod<List<CouponCode>>($"coupon/{brandId}/{couponId}/codes") ?? new();

    /// <summary>
    /// Fetches a List and hands it back as IEnumerable, so callers can still cast it to a list.
    /// </summary>
    public async Task<IEnumerable<CouponDTO>> GetAllCouponsAsync(string brandId)
        => await ApiGetMethod<List<CouponDTO>>($"coupon/{brandId}") ?? new();

    /// <summary>
    /// A POST carries the coupon ids in the body even though this is a read; a null answer becomes
    /// an empty list.
    /// </summary>
    public async Task<IEnumerable<CouponCodeChannelDTO>> GetCouponCodeChannelsAsync(string brandId, List<int> couponIds)
        => await ApiPostMethod<List<CouponCodeChannelDTO>, List<int>>($"coupon/{brandId}/codechannels", couponIds) ?? new();

    public async Task<CouponStoreDetailDataDTO> GetStoreDetailDataAsync(string brandId)
        => await ApiGetMethod<CouponStoreDetailDataDTO>($"coupon/{brandId}/storedetail");

    /// <summary>
    /// A null pushId leaves the query value empty, as in "editdata/{couponId}?pushId=".
    /// </summary>
    public async Task<CouponPushEditDataDTO> GetCouponEditDataAsync(string brandId, int couponId, int? pushId)
        => await ApiGetMethod<CouponPushEditDataDTO>($"couponpush/{brandId}/editdata/{couponId}?pushId={pushId}");

    public async Task<CouponPushGlobalEditDataDTO> GetCouponGlobalDataAsync(string brandId)
        => await ApiGetMethod<CouponPushGlobalEditDataDTO>($"couponpush/{brandId}/globaldata");

    public async Task<CouponDTO> GetCouponByIdAsync(string brandId, int couponId)
        => await ApiGetMethod<CouponDTO>($"coupon/{brandId}/{couponId}");

    public async Task<List<PushTypedDTO<CouponPushMeta, CouponPushInfo>>> GetCouponPushesAsync(string brandId)
        => await ApiGetMethod<List<PushTypedDTO<CouponPushMeta, CouponPushInfo>>>($"couponpush/{brandId}") ?? new();

    /// <summary>
    /// The brand id goes in the route and the push in the body; the method returns the push as the
    /// API answers it.
    /// </summary>
    public async Task<PushTypedDTO<CouponPushMeta, CouponPushInfo>> CreateCouponPushAsync(PushTypedDTO<CouponPushMeta, CouponPushInfo> push, string brandId)
        => await ApiPostMethod<PushTypedDTO<CouponPushMeta, CouponPushInfo>, PushTypedDTO<CouponPushMeta, CouponPushInfo>>($"couponpush/{brandId}", push);

    /// <summary>
    /// Unlike create, the route here carries no brand id.
    /// </summary>
    public async Task<bool> SaveCouponPushAsync(PushTypedDTO<CouponPushMeta, CouponPushInfo> push)
        => await ApiPatchMethod($"couponpush", push);

    /// <summary>
    /// The brand id is read from action.Push before any request is made, so a null Push throws
    /// NullReferenceException instead of reaching the API.
    /// </summary>
    public async Task<PushTypedDTO<CouponPushMeta, CouponPushInfo>> ExecuteActionAsync(PushActionPost<CouponPushMeta, CouponPushInfo> action)
        => await ApiPostMethod<PushTypedDTO<CouponPushMeta, CouponPushInfo>, PushActionPost<CouponPushMeta, CouponPushInfo>>(
            $"couponpush/{action.Push.BrandId}/push/action", action);

    public async Task<PushTypedDTO<CouponPushMeta, CouponPushInfo>> GetPushByIdAsync(string brandId, int pushId)
        => await ApiGetMethod<PushTypedDTO<CouponPushMeta, CouponPushInfo>>($"couponpush/{brandId}/{pushId}");
}
