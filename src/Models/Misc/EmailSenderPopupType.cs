namespace App_ConsoleDx.Models.Misc
{
    /// <summary>
    /// Values start at 1, so a default (zero) value matches no member.
    /// </summary>
    public enum EmailSenderPopupType
    {
        /// <summary>
        /// ReportEmail
        /// </summary>
        ReportEmail=1,
        /// <summary>
        /// CouponStoreDetail
        /// </summary>
        CouponStoreDetail=2
    }
}
