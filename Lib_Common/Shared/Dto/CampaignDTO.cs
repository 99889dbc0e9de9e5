/*
 * Transfer shapes for marketing campaigns, their engagement results, challenges and donations.
 * Campaign_CreateDTO is the input form: it has no id, takes stores as an array and customer types
 * as bare byte ids. CampaignDTO is the full record, with a nullable id and customer types that
 * carry localized names. CampaignEditDataDTO supplies the coupon and customer type lists an editor
 * chooses from. Engagement results are reported per time bucket and per store window.
 */
using Lib_Common.Shared.Email;
using Lib_Common.Shared.Model.Campaign;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Schedule;

namespace Lib_Common.Shared.Dto;

public class Campaign_CreateDTO
{
    public string Name { get; set; }
    public string BrandId { get; set; }
    public int? CouponId { get; set; }
    public int? CouponExpiration { get; set; }
    public string HierarchyId { get; set; }
    /// <summary>
    /// A bool? keeps three states, so an unset value stays distinct from false.
    /// </summary>
    public bool? IsOrderedIn { get; set; }
    public CampaignOrderCount? OrderedInId { get; set; }
    public short? OrderedInLastDays { get; set; }
    public TimeSpan? DeliveryTime { get; set; }
    public int? EmailTemplateId { get; set; }
    public bool IsActive { get; set; }
    public DeliveryConfigIdEnum DeliveryConfigTypeId { get; set; }
    /// <summary>
    /// Typed as object, so nothing in this class ties its shape to DeliveryConfigTypeId; code
    /// reading it must cast or convert it.
    /// </summary>
    public object? DeliveryConfig { get; set; }
    /// <summary>
    /// Both arrays default to empty, so a create request that omits them yields zero stores and
    /// zero customer types rather than null.
    /// </summary>
    public string[] Stores { get; set; } = Array.Empty<string>();
    public byte[] CustomerTypes { get; set; } = Array.Empty<byte>();
    public CampaignCommMethod CommunicationMethod { get; set; }
    public CampaignStatus Status { get; set; }
    public string? TextMessage { get; set; }
    public string? CouponCode { get; set; }
    public DateTime? OrderedInStartDate { get; set; }
    public DateTime? OrderedInLastDate { get; set; }
    public short? DaysRangeStart { get; set; }
    public short? DaysRangeEnd { get; set; }
    public EmailService EmailService { get; set; }
}

public class CampaignDTO
{
    /// <summary>
    /// Nullable, so the same shape can carry a campaign that has no id yet.
    /// </summary>
    public int? CampaignId { get; set; }
    public string Name { get; set; }
    public string BrandId { get; set; }
    public int? CouponId { get; set; }
    public int? CouponExpiration { get; set; }
    public string HierarchyId { get; set; }
    public bool? IsOrderedIn { get; set; }
    public CampaignOrderCount? OrderedInId { get; set; }
    public short? OrderedInLastDays { get; set; }
    public TimeSpan? DeliveryTime { get; set; }
    public int? EmailTemplateId { get; set; }
    public bool IsActive { get; set; }
    public DeliveryConfigIdEnum DeliveryConfigTypeId { get; set; }
    public object? DeliveryConfig { get; set; }
    public List<string> Stores { get; set; } = new();
    /// <summary>
    /// Each entry pairs a customer type id with its localized names, where the create form holds
    /// only the byte ids.
    /// </summary>
    public List<CampaignCustomerTypeDTO> CustomerTypes { get; set; } = new();
    public CampaignCommMethod CommunicationMethod { get; set; }
    public CampaignStatus Status { get; set; }
    public string? TextMessage { get; set; }
    public string? CouponCode { get; set; }
    public DateTime? OrderedInStartDate { get; set; }
    public DateTime? OrderedInLastDate { get; set; }
    public short? DaysRangeStart { get; set; }
    public short? DaysRangeEnd { get; set; }
    public EmailService EmailService { get; set; }
}

/// <summary>
/// Same fields as CustomerTypeDTO below, but a separate type, so values move between the two only
/// by copying fields.
/// </summary>
public class CampaignCustomerTypeDTO
{
    public byte CustomerTypeId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class CustomerTypeDTO
{
    public byte CustomerTypeId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class CampaignEditDataDTO
{
    public List<CouponDTO> Coupons { get; set; } = new();
    public List<CustomerTypeDTO> CustomerTypes { get; set; } = new();
}

/// <summary>
/// Members take the values 0 to 3 in order, so an unassigned TimeBucket reads as Morning.
/// </summary>
public enum TimeBucket
{
    Morning,
    Afternoon,
    Evening,
    Night
}

/// <summary>
/// Counts are ints, money amounts are decimals and rates are doubles. Nothing here computes the
/// rates, so their scale is whatever the producer filled in.
/// </summary>
public class CampaignRunEngagementTimeDTO
{
    public TimeBucket TimeBucket { get; set; }
    public int Sent { get; set; }
    public int Delivered { get; set; }
    public int Viewed { get; set; }
    public int Clicked { get; set; }
    public int Failed { get; set; }
    public int Bounced { get; set; }
    public int Suppressed { get; set; }
    public int Quarantined { get; set; }
    public int FilteredSpam { get; set; }
    public int Expanded { get; set; }
    public int Lost { get; set; }
    public int NotDelivered { get; set; }
    public int Unsubscribes { get; set; }
    public int CouponRedemptions { get; set; }
    public decimal CouponRedemptionAmount { get; set; }
    public int Purchases { get; set; }
    public decimal PurchaseAmount { get; set; }
    public decimal AvgCheck { get; set; }
    public double OpenRate { get; set; }
    public double Click2OpenRate { get; set; }
    public double ClickedThrough { get; set; }
    public double CouponRedemptionRate { get; set; }
    public double ConversionRate { get; set; }
    public double UnsubscribeRate { get; set; }
}

/// <summary>
/// Rows are keyed by store and a date with start and end times. Unlike the time bucket rows, this
/// class has no Purchases or PurchaseAmount fields, so those do not carry over when mapping between
/// the two.
/// </summary>
public class CampaignRunEngagementStoreDTO
{
    public string StoreCode { get; set; }
    public string StoreName { get; set; }
    public DateTime Date { get; set; }
    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }
    public int Sent { get; set; }
    public int Delivered { get; set; }
    public int Viewed { get; set; }
    public int Clicked { get; set; }
    public int Failed { get; set; }
    public int Bounced { get; set; }
    public int Suppressed { get; set; }
    public int Quarantined { get; set; }
    public int FilteredSpam { get; set; }
    public int Expanded { get; set; }
    public int Lost { get; set; }
    public int NotDelivered { get; set; }
    public int Unsubscribes { get; set; }
    public int CouponRedemptions { get; set; }
    public decimal CouponRedemptionAmount { get; set; }
    public decimal AvgCheck { get; set; }
    public double OpenRate { get; set; }
    public double Click2OpenRate { get; set; }
    public double ClickedThrough { get; set; }
    public double CouponRedemptionRate { get; set; }
    public double ConversionRate { get; set; }
    public double UnsubscribeRate { get; set; }
}

public class ChallengeDTO
{
    public int Id { get; set; }
    /// <summary>
    /// Names holds every language, while LocalizedName is a single string; nothing in this class
    /// derives one from the other.
    /// </summary>
    public IEnumerable<LocalizedText> Names { get; set; } = new List<LocalizedText>();
    public string LocalizedName { get; set; }
}

public class DonationDTO
{
    public string BrandId { get; set; }
    public string DonationId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
    public List<LocalizedText> Descriptions { get; set; } = new();
    /// <summary>
    /// The threshold and the three preset amounts are all optional, so any of them may be null.
    /// </summary>
    public decimal? Threshold { get; set; }
    public decimal? DonationAmt1 { get; set; }
    public decimal? DonationAmt2 { get; set; }
    public decimal? DonationAmt3 { get; set; }
    /// <summary>
    /// These dates are not nullable, so a donation built without them holds DateTime.MinValue.
    /// </summary>
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public bool IsOnline { get; set; }
    public bool IsOnPos { get; set; }
    public bool IsRounded { get; set; }
    public bool IsDeleted { get; set; }
    public bool IsRequired { get; set; }
    public bool IsActive { get; set; }
    public string ImgUrl { get; set; }
    public string RedirectUrl { get; set; }
}

public class DonationStore_CreateDTO
{
}
