/*
 * Per-store coupon settings: nickname, visibility, active, required and online flags, plus
 * optional start and end dates.
 */
namespace App_ConsoleDx.Models;

public class CouponStore
{
    public int CouponId { get; set; }
    public string? StoreNickname { get; set; }
    public bool IsVisibleInCouponList { get; set; }
    public bool IsActive { get; set; }
    public bool IsRequired { get; set; }
    public bool IsOfferedOnline { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
}
