using System.Collections.Generic;

namespace App_ConsoleDx.Repos.Mock.Store
{
    /// <summary>
    /// Contains menu item names
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public static class SidebarMenuItemNames
    {
        /// <summary>
        /// dashboard menu item
        /// </summary>
        public const string Dashboard = "Dashboard";

        /// <summary>
        /// reports menu item
        /// </summary>
        public const string Reports = "Reports";

        /// <summary>
        /// accountings menu item
        /// </summary>
        public const string Accounting = "Accounting";

        /// <summary>
        /// prime flash menu item
        /// </summary>
        public const string PrimeFlash = "Prime Flash";

        /// <summary>
        /// apps menu item
        /// </summary>
        public const string Apps = "Apps";

        /// <summary>
        /// users menu item
        /// </summary>
        public const string Users = "Users";

        /// <summary>
        /// roles menu item
        /// </summary>
        public const string Roles = "Roles";
        
        /// <summary>
        /// stores menu item
        /// </summary>
        public const string StoreList = "Store List";
        
        /// <summary>
        /// store hierarchy menu item
        /// </summary>
        public const string StoreHierarchy = "Store Hierarchy";

        /// <summary>
        /// subscriptions menu item
        /// </summary>
        public const string Subscriptions = "Subscriptions";

        /// <summary>
        /// admin menu item
        /// </summary>
        public const string Admin = "Admin";

        /// <summary>
        /// brands menu item
        /// </summary>
        public const string Brands = "Brands";
        
        /// <summary>
        /// stores menu item
        /// </summary>
        public const string Stores = "Stores";
        
        /// <summary>
        /// menu management menu item
        /// </summary>
        public const string MenuManagement = "Store Management";

        /// <summary>
        /// menu item price push menu item
        /// </summary>
        public const string MenuItemPricePush = "Menu Item Price Push";

        /// <summary>
        /// surveys menu item
        /// </summary>
        public const string Surveys = "Surveys";

        /// <summary>
        /// all surveys menu item
        /// </summary>
        public const string AllSurveys = "All Surveys";

        /// <summary>
        /// answer group menu item
        /// </summary>
        public const string AnswerGroups = "Answer Groups";

        /// <summary>
        /// survey questions menu item
        /// </summary>
        public const string SurveyQuestions = "Survey Questions";

        /// <summary>
        /// marketing menu item
        /// </summary>
        public const string Marketing = "Marketing";

        /// <summary>
        /// donations menu item
        /// </summary>
        public const string Donations = "Donations";

        /// <summary>
        /// email templates menu item
        /// </summary>
        public const string EmailTemplates = "Email Templates";


    }
}
