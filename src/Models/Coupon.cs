/*
 * Coupon view model that turns localized names into display text for one culture, fixed at
 * construction. It also builds a short code from the price point group id and the coupon id.
 */
namespace App_ConsoleDx.Models;

using System.Collections.Generic;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;

public class Coupon
{
    /// <summary>
    /// Defaults to "en-US" and can only be replaced through the culture constructor, since the
    /// field is readonly.
    /// </summary>
    private readonly string _culture = "en-US";
    public int CouponId { get; set; }
    public IEnumerable<LocalizedText> Names { get; set; }
    public IEnumerable<LocalizedDescription> Descriptions { get; set; }
    public DateTime StartDate { get; set; }
    public DateTime EndDate { get; set; }
    public bool IsOfferedOnline { get; set; }
    public bool IsOfferedInStore { get; set; }
    public bool IsHidden { get; set; }
    public bool IsOnlyAvailableApp { get; set; }
    public bool IsProfileRequired { get; set; }
    public bool IsAutoApply { get; set; }
    public int NoOfActiveStores { get; set; }
    public IEnumerable<CouponAvailabilityDTO> CouponAvailabilities { get; set; }
    public decimal Discount { get; set; }
    public int PricePointGroupId { get; set; }
    public IEnumerable<LocalizedText> PricePointNames { get; set; }
    public IEnumerable<LocalizedDescription> PricePointDescriptions { get; set; }
    /// <summary>
    /// Code, a space, then the name, e.g. "12-34 Lunch"; an empty name leaves a trailing space.
    /// </summary>
    public string FullDisplayName => $"{DisplayCode} {DisplayName}";
    /// <summary>
    /// Falls back to an empty string when localizing Names yields null, so FullDisplayName never
    /// shows "null".
    /// </summary>
    public string DisplayName => Localizer.Localize(Names, _culture) ?? "";
    public string DisplayCode
    {
        get
        {
            // Group 12 with coupon 12 gives "12"; group 12 with coupon 34 gives "12-34".
            if (PricePointGroupId == CouponId)
            {
                return $"{PricePointGroupId}";
            }

            return $"{PricePointGroupId}-{CouponId}";
        }
    }

    /// <summary>
    /// These start empty and are independent of Names and Descriptions; they change only when a
    /// caller assigns them.
    /// </summary>
    public string LocalizedDescription { get; set; } = string.Empty;
    public string LocalizedPricePointName { get; set; } = string.Empty;
    public string LocalizedPricePointDescription { get; set; } = string.Empty;

    public Coupon()
    {
    }

    public Coupon(string culture)
    {
        _culture = culture;
    }
}
