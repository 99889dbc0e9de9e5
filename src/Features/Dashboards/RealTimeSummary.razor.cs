/*
 * Renders a real-time summary dashboard page for authorized users and keeps it refreshed. On
 * initialization it loads the user profile, the user's brand and the database list, and passes the
 * user's scope to page script through setUserInfo. It then marks the dashboard as ready, starts a
 * five-minute refresh timer and watches navigation. The render tree is built by hand: an outer
 * role check wraps a toolbar, whose layout switches on a viewport breakpoint, and a DevExpress
 * dashboard bound to api/dashboard. Every refresh, manual or timed, goes through UpdateDashboard,
 * which calls page script and records the time shown in the toolbar.
 */
using DevExpress.DashboardWeb;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Microsoft.JSInterop;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using DevExpress.DashboardBlazor;
using System.Linq;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Features.Dashboards
{
    /// <summary>
    /// Served at both the site root and /RealTimeSummary; OnLocationChanged treats these two paths
    /// as staying on the page.
    /// </summary>
    [Authorize]
    [Route("/")]
    [Route("/RealTimeSummary")]
    public class RealTimeSummary : ComponentBase
    {
        [Inject] IJSRuntime jsRuntime { get; set; }
        [Inject] ApiExceptionHandler apiExHandler { get; set; }
        [Inject] IDbRepo _dbRepo { get; set; }
        [Inject] BrandService brandService { get; set; }
        [Inject] UserProfileService userService { get; set; }
        [Inject] AppStateService appState { get; set; }
        [Inject] SignOutSessionStateManager SignOutManager { get; set; }
        [Inject] NavigationManager Navigation { get; set; }
        [Inject] IStringLocalizer<Resource> _localizer { get; set; }

        /// <summary>
        /// Passed to the dashboard as its DashboardId. Initialization appends the user's Id after a
        /// comma, so a user with Id 42 requests "RealTimeSummary,42". The dashboard can write a new
        /// id back through DashboardIdChanged.
        /// </summary>
        public string DefaultDashboardValue { get; set; } = "RealTimeSummary";
        /// <summary>
        /// Shown through LastRefreshedText; it starts at component creation time and every
        /// UpdateDashboard call resets it.
        /// </summary>
        public DateTime LastRefreshedTimestamp { get; set; } = DateTime.Now;
        /// <summary>
        /// ChangeWorkingMode flips this between Viewer and Designer, and the dashboard's
        /// WorkingModeChanged callback also updates it, so the edit button text follows either
        /// source.
        /// </summary>
        public WorkingMode workingMode = WorkingMode.Viewer;

        private User? _user;
        private List<DaltatixDatabase> _dbList = new List<DaltatixDatabase>();

        /// <summary>
        /// Added after the AuthorizeView on every render, whether or not the user has the role. The
        /// :has rules widen any button whose content carries the mobile-view-btn class that
        /// ButtonContent adds, and one rule hides the dashboard title toolbar.
        /// </summary>
        private const string DashboardStyles = @"<style>
    .dx-pivotgrid-vertical-headers span {
        white-space: nowrap !important;
    }

    .dx-datagrid-headers td {
        text-align: center !important;
    }

    .dx-dashboard-title > .dx-dashboard-action-toolbar:has(> .dx-toolbar-items-container) {
        display: none !important;
    }

    .dxbl-btn-info {
        width: 100%;
    }

    .dx-dashboard-mobile-layout-widget {
        margin-top: -40px;
    }

    .mobile-view {
        display: flex;
        gap: 5px;
        flex-direction: column;
        width: 100%;
    }

    .dxbl-btn:has(> .mobile-view-btn) {
        width: 100%;
    }

</style>";

        /// <summary>
        /// The outer role check decides whether anything but the styles appears. Users lacking the
        /// role get an empty NotAuthorized fragment, so they see nothing rather than a message.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AuthorizeView>(0);
            builder.AddAttribute(1, "Roles", "101");
            builder.AddAttribute(2, "Authorized", (RenderFragment<AuthenticationState>)(context => BuildDashboardContent));
            builder.AddAttribute(3, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorizedBuilder => { }));
            builder.CloseComponent();
            builder.AddMarkupContent(4, DashboardStyles);
        }

        /// <summary>
        /// The layout breakpoint is always rendered, so IsMobileLayout keeps tracking viewport
        /// width. The toolbar and dashboard render only after OnInitializedAsync sets
        /// dashboardReadyToLoad.
        /// </summary>
        private void BuildDashboardContent(RenderTreeBuilder builder)
        {
            // The breakpoint is active when the viewport is at most 1200 pixels wide. Its
            // IsActiveChanged callback writes IsMobileLayout, which each branch below reads to
            // choose the mobile or desktop toolbar.
            builder.OpenComponent<DxLayoutBreakpoint>(10);
            builder.AddAttribute(11, "MaxWidth", (int?)1200);
            builder.AddAttribute(12, "IsActive", IsMobileLayout);
            builder.AddAttribute(13, "IsActiveChanged", EventCallback.Factory.Create<bool>(this, value => IsMobileLayout = value));
            builder.CloseComponent();

            if (dashboardReadyToLoad)
            {
                builder.OpenComponent<PageTitle>(14);
                builder.AddAttribute(15, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(16, "Dashboard")));
                builder.CloseComponent();

                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "id", "dashboard-content");
                builder.AddAttribute(19, "style", "height:85vh");

                builder.OpenElement(20, "div");
                builder.AddAttribute(21, "class", "d-flex justify-content-between");
                builder.AddAttribute(22, "style", "padding-bottom:5px");

                builder.OpenElement(23, "div");
                builder.AddAttribute(24, "class", IsMobileLayout ? "mobile-view" : "");

                // In the mobile layout the last refresh text sits at the top of the stacked column
                // with its tooltip hidden; the desktop layout shows it at the right edge further
                // down.
                if (IsMobileLayout)
                {
                    builder.OpenComponent<LastRefresh>(25);
                    builder.AddAttribute(26, "LastRefreshedText", LastRefreshedText);
                    builder.AddAttribute(27, "HideTooltip", true);
                    builder.CloseComponent();
                }

                builder.OpenElement(28, "div");
                builder.AddAttribute(29, "class", "d-flex");
                builder.AddAttribute(30, "style", "padding-right:5px;gap:5px");

                // The edit/view toggle appears only on the desktop layout and only for users in
                // the second role, so mobile users get no button to switch working mode.
                if (!IsMobileLayout)
                {
                    builder.OpenComponent<AuthorizeView>(31);
                    builder.AddAttribute(32, "Roles", "298");
                    builder.AddAttribute(33, "Authorized", (RenderFragment<AuthenticationState>)(innerContext => editBuilder =>
                    {
                        editBuilder.OpenComponent<DxButton>(34);
                        editBuilder.AddAttribute(35, "RenderStyle", ButtonRenderStyle.Primary);
                        editBuilder.AddAttribute(36, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                        editBuilder.AddAttribute(37, "Text", WorkingModeButtonText);
                        editBuilder.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ChangeWorkingMode));
                        editBuilder.CloseComponent();
                    }));
                    builder.CloseComponent();
                }

                // Manual refresh; UpdateDashboard also pushes the timer's next tick five minutes
                // out.
                builder.OpenComponent<DxButton>(39);
                builder.AddAttribute(40, "RenderStyle", ButtonRenderStyle.Primary);
                builder.AddAttribute(41, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                builder.AddAttribute(42, "Text", _localizer["RefreshDashboard"].Value);
                builder.AddAttribute(43, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, UpdateDashboard));
                builder.AddAttribute(44, "ChildContent", ButtonContent());
                builder.CloseComponent();

                // Text and style both come from enableAutoRefresh, so they flip each time
                // ToggleAutoRefresh runs and the component re-renders after the click.
                builder.OpenComponent<DxButton>(45);
                builder.AddAttribute(46, "RenderStyle", ToggleAutoRefreshBtnStyle);
                builder.AddAttribute(47, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                builder.AddAttribute(48, "Text", ToggleAutoRefreshText);
                builder.AddAttribute(49, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleAutoRefresh));
                builder.AddAttribute(50, "ChildContent", ButtonContent());
                builder.CloseComponent();

                builder.CloseElement();

                // Mobile only: an extra button opens the NavigateDashboardMobile dialog captured
                // below.
                if (IsMobileLayout)
                {
                    builder.OpenElement(51, "div");
                    builder.AddAttribute(52, "class", "d-flex");
                    builder.AddAttribute(53, "style", "padding-right:5px;gap:5px");
                    builder.OpenComponent<DxButton>(54);
                    builder.AddAttribute(55, "RenderStyle", ButtonRenderStyle.Info);
                    builder.AddAttribute(56, "RenderStyleMode", ButtonRenderStyleMode.Contained);
                    builder.AddAttribute(57, "Text", _localizer["NavMobileDashboard"].Value);
                    builder.AddAttribute(58, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, OpenMobileDashboardInfo));
                    builder.AddAttribute(59, "ChildContent", (RenderFragment<RenderFragment>)(mobileInfoContent => infoBuilder =>
                    {
                        infoBuilder.AddMarkupContent(60, "<span class=\"dx-image icon-question\"></span>");
                        infoBuilder.AddContent(61, mobileInfoContent);
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                builder.CloseElement();

                if (!IsMobileLayout)
                {
                    builder.OpenComponent<LastRefresh>(62);
                    builder.AddAttribute(63, "LastRefreshedText", LastRefreshedText);
                    builder.CloseComponent();
                }

                builder.CloseElement();

                // The dashboard reads its data from the api/dashboard endpoint and reports working
                // mode and dashboard id changes back into this component's fields.
                builder.OpenComponent<DxDashboard>(64);
                builder.AddAttribute(65, "Endpoint", "api/dashboard");
                builder.AddAttribute(66, "style", "width: 100%; height: 100%;");
                builder.AddAttribute(67, "WorkingMode", workingMode);
                builder.AddAttribute(68, "WorkingModeChanged", EventCallback.Factory.Create<WorkingMode>(this, value => workingMode = value));
                builder.AddAttribute(69, "DashboardId", DefaultDashboardValue);
                builder.AddAttribute(70, "DashboardIdChanged", EventCallback.Factory.Create<string>(this, value => DefaultDashboardValue = value));
                builder.AddAttribute(71, "ChildContent", (RenderFragment)(dashboardBuilder =>
                {
                    // Hooks the script loading step so that OnDashboardScriptsLoading can trim the
                    // script list before the dashboard loads.
                    dashboardBuilder.OpenComponent<DxJSCustomization>(72);
                    dashboardBuilder.AddAttribute(73, "Identifier", "dashboardEvents");
                    dashboardBuilder.AddAttribute(74, "OnScriptsLoading", EventCallback.Factory.Create<ScriptsLoadingEventArgs>(this, OnDashboardScriptsLoading));
                    dashboardBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                builder.CloseElement();

                // OpenMobileDashboardInfo calls the reference captured here, which is set only
                // once dashboardReadyToLoad is true and this content has rendered.
                builder.OpenComponent<NavigateDashboardMobile>(75);
                builder.AddComponentReferenceCapture(76, component => _navigateDashboardMobileDlg = (NavigateDashboardMobile)component);
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Each call returns a fresh fragment that wraps a button's content in a div. In the mobile
        /// layout the div carries mobile-view-btn, which the page CSS uses to make the surrounding
        /// button full width.
        /// </summary>
        private RenderFragment<RenderFragment> ButtonContent()
        {
            return content => contentBuilder =>
            {
                contentBuilder.OpenElement(0, "div");
                contentBuilder.AddAttribute(1, "class", IsMobileLayout ? "mobile-view-btn" : "");
                contentBuilder.AddContent(2, content);
                contentBuilder.CloseElement();
            };
        }

        /// <summary>
        /// True only when appState holds a user flagged IsAdmin; a missing appState or user counts
        /// as not an admin.
        /// </summary>
        private bool _userIsSuperAdmin()
        {
            return appState != null && appState.User != null && appState.User.IsAdmin;
        }

        /// <summary>
        /// True when any of the current user's roles is a brand admin role; with no user, or with
        /// an empty role list, it returns false.
        /// </summary>
        private bool _userIsBrandAdmin()
        {
            if (appState != null && appState.User != null)
            {
                return appState.User.Roles.Any(x => x.IsBrandAdmin);
            }

            return false;
        }

        /// <summary>
        /// Null whenever auto refresh is off. SetAutoRefreshTimer replaces it, and
        /// ToggleAutoRefresh or Dispose releases it.
        /// </summary>
        private System.Threading.Timer timer;
        private bool enableAutoRefresh = true;
        /// <summary>
        /// Stays false until initialization finishes, either successfully or with a handled API
        /// error, and gates the whole dashboard part of the render tree.
        /// </summary>
        private bool dashboardReadyToLoad = false;

        bool _isMobileLayout;
        bool IsMobileLayout
        {
            get { return _isMobileLayout; }
            set { _isMobileLayout = value; }
        }

        private async Task BeginSignOut(MouseEventArgs args)
	    {
            await SignOutManager.SetSignOutState();
            Navigation.NavigateTo("authentication/logout");
        }

        protected override async Task OnInitializedAsync()
        {
            try
            {
                // Raised for the duration of the loading calls and cleared in the finally block.
                appState.InProgress = true;

                _user = await userService.GetUserAsync();

                // Without a user or a brand, nothing is sent to page script and the dashboard id
                // keeps its default.
                if (_user != null && _user.Brand != null)
                {
                    DefaultDashboardValue = $"{DefaultDashboardValue},{_user.Id}";

                    var userBrand = await brandService.GetBrandByIdAsync(_user.Brand.BrandId);

                    var dbs = await _dbRepo.GetDatabasesAsync();
                    // Sorted by DbName. The lookup below needs at most one database per id:
                    // SingleOrDefault throws when several match and yields null when none does.
                    _dbList = dbs.OrderBy(x => x.DbName).ToList();

                    var primaryDb = _dbList.SingleOrDefault(x => x.DatabaseId == userBrand.TertiaryDatabaseId);

                    // The scope sent to setUserInfo narrows with the role. A super admin gets no
                    // user and no brand, a brand admin gets the brand only, and any other user
                    // gets both user Id and brand Id; each case passes the matched database.
                    if (_userIsSuperAdmin())
                    {
                        await jsRuntime.InvokeVoidAsync("setUserInfo", null, null, primaryDb);
                    }
                    else if (_userIsBrandAdmin())
                    {
                        await jsRuntime.InvokeVoidAsync("setUserInfo", null, userBrand.BrandId, primaryDb);
                    }
                    else
                    {
                        await jsRuntime.InvokeVoidAsync("setUserInfo", _user.Id, userBrand.BrandId, primaryDb);
                    }

                }
            }
            catch (ApiException apiEx)
            {
                // Only ApiException is handled here. Other exceptions still run the finally block
                // but then leave the method before the timer starts.
                apiExHandler.HandleApiException(apiEx);
            }
            finally
            {
                // Runs on both paths, so the dashboard renders even after a handled API error.
                appState.InProgress = false;
                dashboardReadyToLoad = true;
                StateHasChanged();
            }

            // Reached only when no exception escaped the catch. The timer and the navigation
            // handler are set up once per component initialization.
            SetAutoRefreshTimer();
            Navigation.LocationChanged += OnLocationChanged;
        }

        public void OnDashboardScriptsLoading(ScriptsLoadingEventArgs e)
        {
            // Takes these three bundled library files out of the list, so the dashboard does not
            // load these copies itself.
            e.Scripts.Remove("./_content/DevExpress.Blazor.Dashboard/jquery.min.js");
            e.Scripts.Remove("./_content/DevExpress.Blazor.Dashboard/knockout-latest.js");
            e.Scripts.Remove("./_content/DevExpress.Blazor.Dashboard/dx.all.js");
        }

        private void OnLocationChanged(object sender, LocationChangedEventArgs args)
        {
            // Leaving this page stops the auto refresh timer, so it no longer calls into the page
            // script. Moving between this page's own routes keeps the timer running.
            var path = Navigation.ToBaseRelativePath(args.Location).Split('?', '#')[0];
            // Only the path part counts: "RealTimeSummary?x=1#top" splits to "RealTimeSummary",
            // the match ignores case, and "" is the root route.
            if (path == "" || string.Equals(path, "RealTimeSummary", StringComparison.OrdinalIgnoreCase))
            {
                return;
            }
            Dispose();
        }

        private async Task UpdateDashboard()
        {
            // Asks page script to refresh the dashboard and records the time. It then restarts the
            // timer's period, so the next automatic refresh comes a full five minutes after this
            // one. With auto refresh off the timer is null and only the refresh happens.
            await jsRuntime.InvokeVoidAsync("triggerDashboardRefresh");
            LastRefreshedTimestamp = DateTime.Now;

            timer?.Change(300000, 300000);
        }

        private void ToggleAutoRefresh()
        {
            // Turning it on builds a new timer with a full five-minute wait; turning it off
            // disposes the timer and nulls it, so UpdateDashboard's timer reset is skipped.
            enableAutoRefresh = !enableAutoRefresh;
            if (enableAutoRefresh)
            {
                SetAutoRefreshTimer();
            }
            else
            {
                timer?.Dispose();
                timer = null;
            }
        }

        NavigateDashboardMobile _navigateDashboardMobileDlg;
        private void OpenMobileDashboardInfo()
        {
            _navigateDashboardMobileDlg.OpenDlg();
        }

        private void SetAutoRefreshTimer()
        {
            // First fires after 300000 ms (five minutes) and then every five minutes. Each tick
            // refreshes and requests a re-render, so the new timestamp shows.
            timer = new System.Threading.Timer(async stateInfo =>
            {
                await UpdateDashboard();
                StateHasChanged();
            }, new System.Threading.AutoResetEvent(false), 300000, 300000);
        }

        /// <summary>
        /// Releases only the timer; OnLocationChanged calls it when navigating away.
        /// </summary>
        public void Dispose()
        {
            timer?.Dispose();
        }

        public void ChangeWorkingMode()
        {
            // Switching to Designer changes WorkingModeButtonText to the switch-to-viewer label,
            // and switching back restores the edit label.
            workingMode = workingMode == WorkingMode.Viewer ? WorkingMode.Designer : WorkingMode.Viewer;
        }

        public string WorkingModeButtonText
        {
            get
            {
                return workingMode == WorkingMode.Designer ? _localizer["SwitchToViewer"] : _localizer["EditDashboard"];
            }
        }

        public string LastRefreshedText
        {
            get
            {
                // Uses DateTime.ToString, so the timestamp follows the current culture's default
                // date and time format.
                return $"{_localizer["LastRefreshed"]}: {LastRefreshedTimestamp.ToString()}";
            }
        }

        public string ToggleAutoRefreshText
        {
            get
            {
                return enableAutoRefresh ? _localizer["DisableAutoRefresh"] : _localizer["EnableAutoRefresh"];
            }
        }

        public ButtonRenderStyle ToggleAutoRefreshBtnStyle
        {
            get
            {
                // Primary while auto refresh is on, Secondary while it is off.
                return enableAutoRefresh == true ? ButtonRenderStyle.Primary : ButtonRenderStyle.Secondary;
            }
        }
    }
}
