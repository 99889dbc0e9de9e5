namespace Lib_Common.Shared.Model.Coupon;

public class CouponCode { }
