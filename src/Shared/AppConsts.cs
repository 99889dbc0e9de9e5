/*
 * Gathers the app's shared constants in one static class: menu styling values, custom HTML
 * attribute names, .NET format strings, configuration keys, culture codes, date-range labels,
 * report period codes with their button ids, campaign codes, and a few lookup tables. Nothing here
 * runs logic; callers read these values directly. The static readonly collections fix only the
 * reference, so their contents are shared by every reader of this class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Shared
{
    /// <summary>
    /// Keeps this constants-only class out of code coverage reports.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class AppConsts
    {
        // MenuItems
        public const string MENU_ITEM_FONT_NAME = "system-ui";
        public const int MENU_ITEM_FONT_SIZE_PX = 14;
        public const string MENU_ITEM_FONT_STYLE = "normal";
        public const int MENU_ITEM_PADDING = 12;
        public const int MENU_ITEM_BORDER_WIDTH_PX = 5;
        public const string DASHBOARD_ID = "6";
        //GlobalSearch
        public const string HTML_ATTR_STORE = "a-store-id";
        /// <summary>
        /// Custom attribute names written onto HTML elements, so readers must use these exact
        /// strings to find the values again.
        /// </summary>
        public const string HTML_ATTR_STORE_HIER_FOLDER = "a-st-hier-folder-id";
        public const string HTML_ATTR_PARENT_ID = "a-parent-id";
        public const string SEARCH_PLACEHOLDER = "Search...";
        /// <summary>
        /// A custom numeric composite format, e.g. String.Format(PHONE_FORMAT, 5551234567L) gives
        /// "555-123-4567"; a string argument is not IFormattable, so the pattern has no effect on
        /// it.
        /// </summary>
        public const string PHONE_FORMAT = "{0:###-###-####}";
        public const string SEARCHBOX_SELECTED_WILDCARD = "***";
        /// <summary>
        /// Readonly fixes only the list reference; Add or Remove calls still change the one list
        /// every caller sees.
        /// </summary>
        public static readonly List<string> FORMATS = new List<string>
        {
            "$",
            "%",
            "I"
        };
        // num formats
        public const string NUMBER_NO_COMMA = "{0:g}";
        /// <summary>
        /// Standard .NET format specifiers passed to ToString or a composite format; "g" on a
        /// DateTime gives the general date with short time for the current culture.
        /// </summary>
        public const string GENERAL_DATE_TIME_PATTERN = "g";
        public const string SHORT_DATE_TIME = "d";
        public const string CURRENCY = "c";
        public const string STRING = "s";
        /// <summary>
        /// Percent with two decimals: the value is multiplied by 100, so 0.1234 formats as 12.34
        /// with the culture's percent sign.
        /// </summary>
        public const string PERCENT2PREC = "P2";

        /// <summary>
        /// Starts with "&amp;", so it only forms a valid query when appended to a URL that already
        /// has a "?" part.
        /// </summary>
        public const string DEEP_LINK_URL = "&specialcode=";

        // dx close icon
        public const string DX_CLOSE_ICON = "icon-close";

        /// <summary>
        /// Key names for configuration lookups, not the endpoint addresses themselves.
        /// </summary>
        public const string API_ENDPOINTS_KEY = "ApiEndpoints";
        public const string IDENTITY_API_ENDPOINT_KEY = "IdentityApi";
        public const string CONSOLE_API_ENDPOINT_KEY = "ConsoleApi";

        public const string DEFAULT_CULTURE = "en-US";
        public const string SPANISH_CULTURE = "es-MX";

        /// <summary>
        /// The POS codes differ in case from the .NET culture names above, so an ordinal string
        /// comparison treats "en-US" and "en-us" as different.
        /// </summary>
        public const string POS_DEFAULT_CULTURE = "en-us";
        public const string POS_SPANISH_CULTURE = "sp-mx";

        /// <summary>
        /// Display labels for relative date ranges; any code matching on them must use the exact
        /// text, spaces and hyphens included.
        /// </summary>
        public const string TODAY = "Today";
        public const string THIS_WEEK = "This Week";
        public const string THIS_WEEK_TO_DATE = "This Week-to-date";
        public const string THIS_MONTH = "This Month";
        public const string THIS_MONTH_TO_DATE = "This Month-to-date";
        public const string THIS_QUARTER = "This Quarter";
        public const string THIS_QUARTER_TO_DATE = "This Quarter-to-date";
        public const string THIS_YEAR = "This Year";
        public const string THIS_YEAR_TO_DATE = "This Year-to-date";
        public const string THIRTYDAYS = "Since 30 Days Ago";
        public const string SIXTYDAYS = "Since 60 Days Ago";
        public const string NINETYDAYS = "Since 90 Days Ago";
        public const string YEARDAYS = "Since 365 Days Ago";

        public const string YESTERDAY = "Yesterday";

        // report period values
        public const int REPORT_PERIOD_DAILY = 1;
        public const int REPORT_PERIOD_WEEKLY = 2;
        public const int REPORT_PERIOD_MONTHLY = 3;
        public const int REPORT_PERIOD_ACCOUNTING = 4;
        public const int REPORT_PERIOD_QUARTER = 5;
        public const int REPORT_PERIOD_YEARLY = 6;
        public const int REPORT_PERIOD_PERIODICALLY = 7;
        public const int REPORT_PERIOD_XTODATE = 8;
        /// <summary>
        /// Codes 9 to 15 are not in list order: BIWKLY (10) and SEMIMONTHLY (11) sit between LASTWK
        /// (9) and LAST2WK (12), so pair each code with its button id below by name, not by
        /// position.
        /// </summary>
        public const int REPORT_PERIOD_LASTWK = 9;
        public const int REPORT_PERIOD_BIWKLY = 10;
        public const int REPORT_PERIOD_SEMIMONTHLY = 11;
        public const int REPORT_PERIOD_LAST2WK = 12;
        public const int REPORT_PERIOD_LAST4WK = 13;
        public const int REPORT_PERIOD_LAST6WK = 14;
        public const int REPORT_PERIOD_LAST8WK = 15;


        // report_period_setup_dic values
        public const string REPORT_PERIOD_ID_DAILY = "btn-period-daily";
        public const string REPORT_PERIOD_ID_WEEKLY = "btn-period-weekly";
        public const string REPORT_PERIOD_ID_MONTHLY = "btn-period-monthly";
        public const string REPORT_PERIOD_ID_ACCOUNTING = "btn-period-accounting";
        public const string REPORT_PERIOD_ID_QUARTER = "btn-period-quarter";
        public const string REPORT_PERIOD_ID_YEARLY = "btn-period-yearly";
        public const string REPORT_PERIOD_ID_PERIODICALLY = "btn-period-periodically";
        public const string REPORT_PERIOD_ID_XTODATE = "btn-period-xtodate";
        public const string REPORT_PERIOD_ID_LASTWK = "btn-period-lastwk";
        public const string REPORT_PERIOD_ID_LAST2WK = "btn-period-last2wk";
        public const string REPORT_PERIOD_ID_LAST4WK = "btn-period-last4wk";
        public const string REPORT_PERIOD_ID_LAST6WK = "btn-period-last6wk";
        public const string REPORT_PERIOD_ID_LAST8WK = "btn-period-last8wk";
        public const string REPORT_PERIOD_ID_BIWKLY = "btn-period-biwkly";
        public const string REPORT_PERIOD_ID_SEMIMONTHLY = "btn-period-semi-monthly";


        // report_period_setup_dic Interface values
        public const int REPORT_PERIOD_INTERFACE_NONE = 0;
        /// <summary>
        /// Interface kinds run from 0 (none) to 6.
        /// </summary>
        public const int REPORT_PERIOD_INTERFACE_DEFAULT = 1;
        public const int REPORT_PERIOD_INTERFACE_PAYROLL = 2;
        public const int REPORT_PERIOD_INTERFACE_AVGCRST = 3;
        public const int REPORT_PERIOD_INTERFACE_NO_PERIOD_REQUIRED = 4;
        public const int REPORT_PERIOD_INTERFACE_BTN = 5;
        public const int REPORT_PERIOD_INTERFACE_DEFAULT_BTN = 6;

        //campaign coupons
        public const int CAMPAIGN_COMM_METHOD_TYPE_EMAIL = 1;
        public const int CAMPAIGN_COMM_METHOD_TYPE_TEXT = 2;
        /// <summary>
        /// Coupon config 0 is the "none" case, so a zero default int falls into it.
        /// </summary>
        public const int CAMPAIGN_COUPON_CONFIG_NULL = 0;
        public const int CAMPAIGN_COUPON_CONFIG_SINGLE = 1;
        public const int CAMPAIGN_COUPON_CONFIG_CODE = 2;

        public const string KEY_SEPARATOR = "*";
        /// <summary>
        /// Endings include the leading dot and are lowercase, so a case-sensitive EndsWith check
        /// matches "a.png" but not "a.PNG".
        /// </summary>
        public static readonly string[] VALID_IMG_ENDING = { ".png", ".jpeg", ".jpg", ".gif" };

        /// <summary>
        /// POS numbering puts Monday at 1 and Sunday at 7, unlike DayOfWeek where Sunday is 0; key
        /// 7 maps to Sunday, and key 0 is absent, so the indexer throws KeyNotFoundException for
        /// it.
        /// </summary>
        public static readonly Dictionary<short, DayOfWeek> POS_WEEK_START_DAY = new Dictionary<short, DayOfWeek>
        {
            { 7, DayOfWeek.Sunday },
            { 1, DayOfWeek.Monday },
            { 2, DayOfWeek.Tuesday },
            { 3, DayOfWeek.Wednesday },
            { 4, DayOfWeek.Thursday },
            { 5, DayOfWeek.Friday },
            { 6, DayOfWeek.Saturday },
        };

        /// <summary>
        /// Literal placeholder tokens with their double braces included; each must match the
        /// template text exactly.
        /// </summary>
        public static readonly string[] TEXT_KEY_WORDS =
        {
            "{{anchor}}",
            "{{coupon_code}}",
            "{{coupon_deep_link}}",
            "{{coupon_name}}",
            "{{customer_name}}",
            "{{online_ordering_link}}",
            "{{single_use_coupon_code_expiration_date}}",
            "{{single_use_coupon_code}}"
        };
    }
}
