/*
 * Links one code string to a coupon through CouponId.
 */
namespace Lib_Common.Shared.Model.Coupon;

public class CouponCode
{
    public int CouponId { get; set; }
    public int CouponCodeId { get; set; }
    public string Code { get; set; }
}
