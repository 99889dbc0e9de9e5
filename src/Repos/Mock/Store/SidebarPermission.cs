namespace App_ConsoleDx.Repos.Mock.Store
{
    /// <summary>
    /// These are const fields, so their values are copied into any assembly that uses them, and a
    /// change only takes effect after those callers are rebuilt.
    /// </summary>
    public static class SidebarPermission
    {
        /// <summary>
        /// Each value is a short digit string. Callers must compare these values as text, not as
        /// numbers.
        /// </summary>
        public const string CanView_Dashboard = "101";
        /// <summary>
        /// This member alone is null, so any lookup that uses it as a key must handle null. A
        /// Dictionary, for example, throws on a null key.
        /// </summary>
        public const string CanView_Reporting = null;
        /// <summary>
        /// This is the only value that is a readable name rather than a digit string.
        /// </summary>
        public const string CanView_Apps = "SideBar_CanView_Apps";
        public const string CanView_Users = "118";
        public const string CanView_Roles = "134";
        public const string CanView_StoreList = "108";
        public const string CanView_StoreHierarchy = "110";
        public const string CanView_Subscriptions = "102";
        public const string CanView_Admin = "105";
        public const string CanView_MenuManagement = "132";
        public const string CanView_PricePush = "136";
        public const string CanView_Surveys = "119";
        public const string CanView_Marketing = "124";
        public const string CanView_Donations = "100";
        public const string CanView_EmailTemplates = "113";
        public const string CanView_Campaigns = "151";
        public const string CanView_Coupons = "284";
        public const string CanView_CouponStoreDetails = "289";
        public const string CanView_PrimeFlash = "130";
        public const string CanView_DeliveryComparison = "106";
        public const string CanView_DeliveryPerformanceByStore = "115";
    }
}
