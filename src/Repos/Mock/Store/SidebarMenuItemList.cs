/*
 * Holds the sidebar menu as one flat, fixed list of AppMenuItem entries, with nesting expressed
 * through ParentId rather than child collections. Entries with a ComponentUrl lead to a page.
 * Those without one (Marketing, Store Management, Surveys, Admin) only group the entries whose
 * ParentId names them, and all four are set Expanded.
 */
using App_ConsoleDx.Models;
using DevExpress.Blazor;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
    /// <summary>
    /// Marks the class for exclusion from code coverage results; it holds literal data and no
    /// logic.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class SidebarMenuItemList
    {
        /// <summary>
        /// Static readonly fixes only the reference, not the contents, so every reader shares this
        /// one list and any Add or Remove on it is seen everywhere. A ParentId must equal its
        /// parent's Id exactly, spaces included. For example, ParentId "Store Management" puts Menu
        /// Item Price Push under that group, while a misspelt value would point at no entry in this
        /// list. Each child is listed after its parent; Brands and Stores, for example, come after
        /// Admin.
        /// </summary>
        public static readonly List<AppMenuItem> Items = new List<AppMenuItem> {
			new AppMenuItem { Id = "Dashboard", Caption = "Dashboard", IconCss="icon icon-dash", ComponentUrl = "/dashboard", Expanded = true  },
			new AppMenuItem { Id = "Apps", Caption = "Apps",  IconCss = "icon icon-apps", ComponentUrl = "/apps" },
			new AppMenuItem { Id = "Reports", Caption = "Reports", IconUrl = "images/TempImg/reports.svg", IconCss="icon-melsarel-grey", ComponentUrl = "/dashboard", Expanded = true  },
			new AppMenuItem { Id = "Users", Caption = "Users",  IconCss = "icon icon-people", ComponentUrl = "/users" },
			new AppMenuItem { Id = "Roles", Caption = "Roles",  IconCss = "icon icon-role", ComponentUrl = "/roles" },
			new AppMenuItem { Id = "Store List", Caption = "Store List",  IconCss = "icon icon-storelist", ComponentUrl = "/storeList" },
			new AppMenuItem { Id = "Store Hierarchy", Caption = "Store Hierarchy", IconCss="icon icon-tree", ComponentUrl = "/storeHierarchy" },
			new AppMenuItem { Id = "Email Templates", Caption = "Email Templates", IconUrl = "images/TempImg/EmailTemplate.svg", IconCss="icon-melsarel-grey",ComponentUrl = "/EmailTemplates"},
			new AppMenuItem { Id = "Marketing", Caption = "Marketing", IconUrl = "images/TempImg/Marketing.svg",IconCss="icon-melsarel-grey", Expanded=true },
			new AppMenuItem { Id = "Donations", Caption = "Donations", IconUrl = "images/TempImg/Donations.svg",  IconCss="icon-melsarel-grey",ComponentUrl = "/donations",ParentId="Marketing" },
			new AppMenuItem { Id = "Store Management", Caption = "Store Management",  IconCss="icon icon-menumanagement", Expanded=true },
			new AppMenuItem { Id = "Menu Item Price Push", Caption = "Menu Item Price Push", IconUrl = "images/TempImg/PricePush.svg", IconCss="icon-melsarel-grey",ComponentUrl = "/pricepush",ParentId="Store Management" },
			new AppMenuItem { Id = "Surveys", Caption = "Surveys", IconUrl = "images/TempImg/Surveys.svg", IconCss="icon-melsarel-grey", Expanded=true },
			new AppMenuItem { Id = "All Surveys", Caption = "All Surveys", IconUrl = "images/TempImg/AllSurveys.svg", IconCss="icon-melsarel-grey",ComponentUrl = "/surveys",ParentId="Surveys" },
			new AppMenuItem { Id = "Answer Groups", Caption = "Answer Groups", IconUrl = "images/TempImg/SurveyAnswerGroups.svg", IconCss="icon-melsarel-grey me-2-5",ComponentUrl = "/answergroup",ParentId="Surveys" },
			new AppMenuItem { Id = "Survey Questions", Caption = "Survey Questions", IconUrl = "images/TempImg/SurveyQuestions.svg", IconCss="icon-melsarel-grey",ComponentUrl = "/surveyquestion",ParentId="Surveys" },
			new AppMenuItem { Id = "Subscriptions", Caption = "Subscriptions",  IconCss = "icon icon-subscriptions", ComponentUrl = "/subscriptions" },
			new AppMenuItem { Id = "Admin", Caption = "Admin", IconCss="icon icon-admin", Expanded=true },
			new AppMenuItem { Id = "Brands", Caption = "Brands",  IconCss = "icon icon-brands", ComponentUrl = "/brands" ,ParentId="Admin"},
			new AppMenuItem { Id = "Stores", Caption = "Stores",  IconCss = "icon icon-stores", ComponentUrl = "/stores" ,ParentId="Admin"},
		};
    }
}
