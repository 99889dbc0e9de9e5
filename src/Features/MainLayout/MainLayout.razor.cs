/*
 * Lays out the signed-in application shell: a header, a collapsible sidebar holding the navigation
 * menu, and the routed page body, arranged in a grid that switches between a stacked mobile
 * arrangement and a two-column desktop one. Rendering is built by hand: BuildRenderTree wraps
 * everything in an AuthorizeView, and BuildAuthorizedContent hands BuildRows, BuildColumns and
 * BuildItems to the grid. All of them read the shared IsMobileLayout and IsSidebarExpanded flags.
 * OnInitializedAsync loads the application state, then subscribes to authentication and navigation
 * events and registers this instance in AppStateService. That lets other code show toasts, message
 * boxes and permission checks through it. Script talks back through a DotNetObjectReference that
 * is passed on after each render.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Newtonsoft.Json;

namespace App_ConsoleDx.Features.MainLayout
{
    [Authorize]
    public class MainLayout : LayoutComponentBase, IDisposable
    {
        /// <summary>
        /// Added as a bare attribute on each element this class renders, so that scoped stylesheet
        /// rules written against that attribute match the hand-built markup.
        /// </summary>
        private const string CssScope = "b-iqqyrwz21e";

        [Inject]
        IStringLocalizer<Shared.ResourceFiles.Resource> _localizer { get; set; }

        [CascadingParameter]
        private Task<AuthenticationState> _authenticationStateTask { get; set; }

        [Parameter]
        public NavMenu NavMenu { get; set; }

        [Inject]
        private AuthenticationStateProvider _authenticationStateProvider { get; set; }

        [Inject]
        private TreeViewSelectedItemsService treeViewSelectedItemsService { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }


        [Inject]
        private AppStateService appState { get; set; }

        [Inject]
        private NavigationManager NavigationManager { get; set; }

        private ClaimsPrincipal _user;

        private DotNetObjectReference<MainLayout> _objRef;

        /// <summary>
        /// Filled by the reference capture in BuildAuthorizedContent, so it is null until the
        /// MessageBox component has rendered once.
        /// </summary>
        public MessageBox _msgBox;

        /// <summary>
        /// Stays null until IsSidebarExpanded first changes value, then holds "expand" or
        /// "collapse" for the NavMenu.
        /// </summary>
        private string NavMenuCssClass { get; set; }

        private bool _isMobileLayout;
        /// <summary>
        /// Setting this also forces the sidebar state: entering mobile layout collapses it and
        /// leaving it expands it. For example, when the breakpoint becomes active at 1200 px or
        /// less, the value is true, the sidebar becomes false and the CSS class becomes "collapse".
        /// </summary>
        private bool IsMobileLayout { 
            get { return _isMobileLayout; }
            set { 
                _isMobileLayout = value; 
                IsSidebarExpanded = (!_isMobileLayout); 
            } }

        private bool _isSidebarExpanded = true;
        public bool IsSidebarExpanded
        {
            get { return _isSidebarExpanded; }
            set
            {
                // Only a real change rewrites the CSS class, so assigning the current value again
                // leaves NavMenuCssClass untouched.
                if (_isSidebarExpanded != value)
                {
                    NavMenuCssClass = value ? "expand" : "collapse";
                    _isSidebarExpanded = value;
                }
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AuthorizeView>(0);
            builder.AddAttribute(1, "Authorized", (RenderFragment<AuthenticationState>)(context => BuildAuthorizedContent));
            // Unauthorized visitors get the routed Body alone, with no header, sidebar, toast host
            // or message box.
            builder.AddAttribute(2, "NotAuthorized", (RenderFragment<AuthenticationState>)(context => notAuthorized => notAuthorized.AddContent(0, Body)));
            builder.CloseComponent();
        }

        private void BuildAuthorizedContent(RenderTreeBuilder builder)
        {
            // The grid is rendered only once application state has a user; the load indicator,
            // toast host and message box below are rendered regardless.
            if (appState.User != null)
            {
                builder.OpenComponent<DxLayoutBreakpoint>(0);
                builder.AddAttribute(1, "MaxWidth", (int?)1200);
                builder.AddAttribute(2, "IsActive", IsMobileLayout);
                // The breakpoint reports width changes back through this callback, which runs the
                // IsMobileLayout setter and so also resets the sidebar.
                builder.AddAttribute(3, "IsActiveChanged", EventCallback.Factory.Create<bool>(this, value => IsMobileLayout = value));
                builder.CloseComponent();

                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "page");
                builder.AddAttribute(6, CssScope);
                builder.OpenComponent<DxGridLayout>(7);
                builder.AddAttribute(8, "CssClass", "page-layout");
                builder.AddAttribute(9, "Rows", (RenderFragment)BuildRows);
                builder.AddAttribute(10, "Columns", (RenderFragment)BuildColumns);
                builder.AddAttribute(11, "Items", (RenderFragment)BuildItems);
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (appState.InProgress)
            {
                // Shown while appState.InProgress is true; OnAfterRenderAsync calls
                // renderLoadIndicator in script for it during the same period.
                builder.AddMarkupContent(12, "<dialog id=\"load-indicator\" " + CssScope + "><div class=\"splash-screen\" " + CssScope + "><div class=\"spinner-border\" " + CssScope + "></div>\r\n                    <div class=\"splash-screen-text\" " + CssScope + ">Loading...</div></div></dialog>");
            }

            builder.AddMarkupContent(13, "<div id=\"toast\" " + CssScope + "></div>\r\n\r\n        ");
            builder.OpenComponent<MessageBox>(14);
            builder.AddComponentReferenceCapture(15, value => _msgBox = (MessageBox)value);
            builder.CloseComponent();
        }

        private void BuildRows(RenderTreeBuilder builder)
        {
            // Mobile and desktop use separate sequence numbers (0–7 versus 8–12), so the render
            // diff treats the two row sets as different content rather than patching one into the
            // other.
            if (IsMobileLayout)
            {
                builder.OpenComponent<DxGridLayoutRow>(0);
                builder.AddAttribute(1, "Areas", "header");
                builder.AddAttribute(2, "Height", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutRow>(3);
                builder.AddAttribute(4, "Areas", "sidebar");
                builder.AddAttribute(5, "Height", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutRow>(6);
                builder.AddAttribute(7, "Areas", "content");
                builder.CloseComponent();
                return;
            }

            builder.OpenComponent<DxGridLayoutRow>(8);
            builder.AddAttribute(9, "Areas", "header header");
            builder.AddAttribute(10, "Height", "auto");
            builder.CloseComponent();

            builder.OpenComponent<DxGridLayoutRow>(11);
            // On desktop, when the sidebar is collapsed the content area takes both columns, so it
            // fills the width left by the hidden sidebar.
            builder.AddAttribute(12, "Areas", IsSidebarExpanded ? "sidebar content" : "content content");
            builder.CloseComponent();
        }

        private void BuildColumns(RenderTreeBuilder builder)
        {
            // Mobile layout defines no columns, so its single-area rows stack header, sidebar and
            // content vertically.
            if (!IsMobileLayout)
            {
                builder.OpenComponent<DxGridLayoutColumn>(0);
                builder.AddAttribute(1, "Width", "auto");
                builder.CloseComponent();

                builder.OpenComponent<DxGridLayoutColumn>(2);
                builder.CloseComponent();
            }
        }

        private void BuildItems(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DxGridLayoutItem>(0);
            builder.AddAttribute(1, "Area", "header");
            builder.AddAttribute(2, "CssClass", "layout-item");
            builder.AddAttribute(3, "Template", (RenderFragment)(header =>
            {
                header.OpenComponent<Header>(0);
                header.AddAttribute(1, "ToggleOn", IsSidebarExpanded);
                // The header's toggle writes straight into IsSidebarExpanded, and that updates
                // NavMenuCssClass for the sidebar template below.
                header.AddAttribute(2, "ToggleOnChanged", EventCallback.Factory.Create<bool>(this, value => IsSidebarExpanded = value));
                header.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DxGridLayoutItem>(4);
            builder.AddAttribute(5, "Area", "sidebar");
            builder.AddAttribute(6, "CssClass", "layout-item");
            builder.AddAttribute(7, "Template", (RenderFragment)(sidebar =>
            {
                sidebar.OpenComponent<NavMenu>(0);
                sidebar.AddAttribute(1, "StateCssClass", NavMenuCssClass);
                // Replaces the NavMenu parameter with the instance actually rendered in the
                // sidebar.
                sidebar.AddComponentReferenceCapture(2, value => NavMenu = (NavMenu)value);
                sidebar.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<DxGridLayoutItem>(8);
            builder.AddAttribute(9, "Area", "content");
            builder.AddAttribute(10, "Template", (RenderFragment)(content =>
            {
                content.OpenElement(0, "div");
                content.AddAttribute(1, "id", "contentDiv");
                content.AddAttribute(2, CssScope);
                content.AddContent(3, Body);
                content.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Disposal through IDisposable reaches this explicit implementation. It detaches both
        /// event handlers and releases the script reference created in OnAfterRenderAsync.
        /// </summary>
        void IDisposable.Dispose()
        {
            _authenticationStateProvider.AuthenticationStateChanged -= OnAuthenticationStateChanged;
            NavigationManager.LocationChanged -= OnLocationChanged;
            _objRef?.Dispose();
        }

        /// <summary>
        /// Called by the provider on each authentication change. It loads application state only
        /// when an authenticated principal arrives and no user has been loaded yet, so an existing
        /// user is not loaded again.
        /// </summary>
        private async void OnAuthenticationStateChanged(Task<AuthenticationState> task)
        {
            _user = (await task).User;            

            if (_user.Identity is not null && _user.Identity.IsAuthenticated && appState.User == null)
            {
                await appState.InitService();
            }
        }

        protected override async Task OnInitializedAsync()
        {
            // Order matters here: state is loaded and the loading flag cleared before the
            // re-render. The events are subscribed and this instance registered only afterwards,
            // so changes during start-up reach no handler.
            _user = (await _authenticationStateTask).User;

            await appState.InitService();

            // The favicon is swapped only when the whole chain of user, brand and logo URL is
            // present.
            if(appState.User!=null && appState.User.Brand!=null && appState.User.Brand.LogoUrl!=null)
                await JSRuntime.InvokeVoidAsync("changeFavIcon", appState.User.Brand.LogoUrl);

            appState.InProgress = false;

            StateHasChanged();

            _authenticationStateProvider.AuthenticationStateChanged += OnAuthenticationStateChanged;
            NavigationManager.LocationChanged += OnLocationChanged;
            // UserHasPermissionByCode reaches the message box through this registration.
            appState.MainLayout = this;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (appState.InProgress)
            {
                // Runs after every render while loading, so script can act on the load-indicator
                // dialog that BuildAuthorizedContent emits.
                await JSRuntime.InvokeVoidAsync("renderLoadIndicator");            
            }

            // One reference is created once and handed to script after every render, so script can
            // call TreeViewItemsSelectedChanged on this instance.
            _objRef ??= DotNetObjectReference.Create(this);
            await JSRuntime.InvokeVoidAsync("App.setBlazorReference", _objRef);
        }

        private async void OnLocationChanged(object sender, LocationChangedEventArgs args)
        {
            // On mobile, each navigation collapses the sidebar again. InvokeAsync routes the
            // re-render onto the component's dispatcher, because this runs from an event handler.
            if (IsMobileLayout)
            {
                IsSidebarExpanded = false;
                await InvokeAsync(StateHasChanged);
            }
        }

        /// <summary>
        /// Detaches only the navigation handler; callers going through the IDisposable interface
        /// get the explicit implementation above instead.
        /// </summary>
        public void Dispose()
        {
            NavigationManager.LocationChanged -= OnLocationChanged; 
        }

        [JSInvokable]
        public void TreeViewItemsSelectedChanged(string data)
        {
            // Script sends the selection as a JSON string. A result of null, such as for the
            // literal "null", is ignored; anything else goes on to the shared selection service.
            JSTreeViewSelectedDTO dto = JsonConvert.DeserializeObject<JSTreeViewSelectedDTO>(data);
            if (dto == null) return;

            treeViewSelectedItemsService.SelectedChanged(dto);
        } 

        public void StateChanged()
        {
            StateHasChanged();           
        }

        public void UserUpdated()
        {
            StateChanged();           
        }

        public async Task ShowToastAsync(ToastModel toastModel)
        {
            // Script receives one JSON string with message and type fields; the type values are
            // the ToastType constants below.
            await JSRuntime.InvokeVoidAsync("renderToast", JsonConvert.SerializeObject(new
            {
                message = toastModel.Message,
                type = toastModel.Type
            }));
        }

        public void MessageBox(string header, string message, 
            List<MessageBoxButtonArgs> buttons, bool showCloseButton = true)
        {
            // Only sets properties on the captured component and calls no re-render here; it
            // requires _msgBox to be non-null, which holds once the layout has rendered.
            _msgBox.Header = header;
            _msgBox.Message = message;
            _msgBox.Buttons = buttons;
            _msgBox.MessageBoxVisible = true;
            _msgBox.ShowCloseButton = showCloseButton;
        }

        public void NoPermsMsgBox()
        {
            // The header is a fixed English string while the message and button caption are
            // localized. The single button carries an empty callback, so it only dismisses the
            // box.
            MessageBox("Information", _localizer["Msg_HigherPermissionLevelRequired"], new List<MessageBoxButtonArgs>() {
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["Close"],
                    IsPrimary = true,
                    Callback = new EventCallback()
                }
            });
        }

        public bool UserHasPermissionByCode(string permCode)
        {
            // Requires appState.User to be loaded. On refusal it shows the permission message
            // through the registered layout before returning false, so callers only need to stop
            // their action.
            if (appState.User.HasPermissionByCode(permCode))
            {
                return true;
            }
            appState.MainLayout.NoPermsMsgBox();
            return false;
        }

        /// <summary>
        /// Carries a message and one of the ToastType strings into ShowToastAsync.
        /// </summary>
        public class ToastModel
        {
            public string Type { get; set; }
            public string Message { get; set; }
        }

        public static class ToastType
        {
            public const string Info = "info";
            public const string Warning = "warning";
            public const string Error = "error";
            public const string Success = "success";
        }
    }
}
