/*
 * Transfer shapes for coupons, their per-store availability and their promo code channels, plus
 * the lookup bundles that feed coupon push editing and a plain email request.
 * CouponPushEditDataDTO gathers codes, channels and per-channel store summaries for one coupon.
 * CouponPushGlobalEditDataDTO gathers coupons, order types, sub types and stores.
 */
using Lib_Common.Shared.Model.Localization;

namespace Lib_Common.Shared.Dto;

public class CouponDTO
{
    public int CouponId { get; set; }
    /// <summary>
    /// The collections are declared as IEnumerable and start as empty Lists, so code must not
    /// assume a List after deserialization or assignment.
    /// </summary>
    public IEnumerable<LocalizedText> Names { get; set; } = new List<LocalizedText>();
    public IEnumerable<LocalizedDescription> Descriptions { get; set; } = new List<LocalizedDescription>();
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public IEnumerable<CouponAvailabilityDTO> CouponAvailabilities { get; set; } = new List<CouponAvailabilityDTO>();
    public bool IsAutoApply { get; set; }
    public bool IsHidden { get; set; }
    public bool IsOfferedInStore { get; set; }
    public bool IsOfferedOnline { get; set; }
    public bool IsOnlyAvailableApp { get; set; }
    public bool IsProfileRequired { get; set; }
    public int NoOfActiveStores { get; set; }
    public decimal Discount { get; set; }
    public int PricePointGroupId { get; set; }
}

/// <summary>
/// One row per coupon and store key. Its dates are nullable, unlike CouponDTO's required StartDate
/// and EndDate.
/// </summary>
public class CouponAvailabilityDTO
{
    public int CouponId { get; set; }
    public string CouponName { get; set; }
    public bool IsActive { get; set; }
    public string StoreKey { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
}

public class CouponStoreDetailDataDTO
{
    public IEnumerable<StoreDTO> Stores { get; set; } = new List<StoreDTO>();
    public IEnumerable<CouponDTO> Coupons { get; set; } = new List<CouponDTO>();
}

/// <summary>
/// Links a coupon code to one store key, with a channel prefix, the code text and its own optional
/// date range.
/// </summary>
public class CouponCodeChannelDTO
{
    public int CouponCodeChannelId { get; set; }
    public int CouponCodeId { get; set; }
    public string StoreKey { get; set; }
    public string ChannelPrefix { get; set; }
    public string CouponCodeStr { get; set; }
    public bool IsActive { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
}

public class CouponCodeDTO
{
    public int CouponCodeId { get; set; }
    public string Code { get; set; }
}

public class ChannelDTO
{
    public int? ChannelId { get; set; }
    public string ChannelName { get; set; }
    public string PromoCodePrefix { get; set; }
}

/// <summary>
/// Splits a code's store keys for one channel into two lists. ChannelId is nullable, like
/// ChannelDTO.ChannelId and CouponInfoCodeChannel.ChannelId.
/// </summary>
public class CouponCodeChannelSummaryDTO
{
    public int CouponCodeId { get; set; }
    public int? ChannelId { get; set; }
    public List<string> ActiveStores { get; set; } = new();
    public List<string> ExpiredStores { get; set; } = new();
}

public class OrderTypeDTO
{
    public byte OrderTypeId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class OrderSubTypeDTO
{
    public byte OrderTypeSubId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class CouponPushEditDataDTO
{
    public List<CouponCodeDTO> Codes { get; set; } = new();
    public List<ChannelDTO> Channels { get; set; } = new();
    public List<CouponCodeChannelSummaryDTO> Summaries { get; set; } = new();
}

public class CouponPushGlobalEditDataDTO
{
    public List<CouponDTO> Coupons { get; set; } = new();
    public List<OrderTypeDTO> OrderTypes { get; set; } = new();
    public List<OrderSubTypeDTO> OrderSubTypes { get; set; } = new();
    public List<StoreDTO> Stores { get; set; } = new();
}

/// <summary>
/// Recipients start as an empty array. The attachment is carried as name, raw content and type
/// strings, all held as plain strings here.
/// </summary>
public class EmailDTO
{
    public string FromBrandId { get; set; }
    public string DisplayName { get; set; }
    public string[] ToEmail { get; set; } = Array.Empty<string>();
    public string Subject { get; set; }
    public string Body { get; set; }
    public string AttachmentName { get; set; }
    public string AttachmentRaw { get; set; }
    public string AttachmentType { get; set; }
}
