/*
 * Sales channel with a name, a prefix, an optional id and the coupon codes issued through it, plus
 * validation of those codes.
 */
namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;

public class CouponChannel
{
    public string ChannelName { get; set; } = string.Empty;
    public string ChannelPrefix { get; set; } = string.Empty;
    public int? ChannelId { get; set; }
    public List<CouponCode> CouponCodes { get; set; } = new List<CouponCode>();

    /// <summary>
    /// Runs full attribute validation on each code in turn and collects every failure into one
    /// list. An empty list means all codes passed or there were none. Entries carry member names
    /// only, so they don't say which code failed.
    /// </summary>
    public List<ValidationResult> ValidateCouponCodes()
    {
        var validationResults = new List<ValidationResult>();

        foreach (CouponCode item in CouponCodes)
        {
            var validationContext = new ValidationContext(item);

            Validator.TryValidateObject(
                item,
                validationContext,
                validationResults,
                validateAllProperties: true
            );
        }

        return validationResults;
    }
}
