/*
 * Renders a search-icon button that opens a DevExpress popup listing the given stores in a
 * sortable, searchable, paged grid with one nickname column. The only shared state is
 * _PopupVisible. The button's click sets it true. The popup's Closed and VisibleChanged callbacks
 * and the footer Close button set it back. Each render passes its value to the popup's Visible
 * attribute. The render tree is built by hand, so each element, attribute and component has a
 * fixed sequence number that Blazor uses to diff one render against the next.
 */
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Repos.Shared;

namespace App_ConsoleDx.Features.MenuManagement.Coupons
{
    [Microsoft.AspNetCore.Authorization.Authorize]
    public class StoresByCouponCode : LocalizedComponent
    {
        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private ApiExceptionHandler apiExHandler { get; set; }


        /// <summary>
        /// Defaults to an empty list, but a parent must not pass null, because the body template
        /// reads Stores.Count when it renders.
        /// </summary>
        [Parameter]
        public List<StoreDTO> Stores { get; set; } = new();


        /// <summary>
        /// Only chooses the popup header text.
        /// </summary>
        [Parameter]
        public bool IsActive { get; set; }


        /// <summary>
        /// Whether the popup is shown; it is read on every render into the popup's Visible
        /// attribute.
        /// </summary>
        bool _PopupVisible;
        /// <summary>
        /// Becomes the HTML id of the search button.
        /// </summary>
        [Parameter]
        public string Id { get; set; }
        void OpenStoreViewer() { _PopupVisible = true; }
        void PopupClosing() { _PopupVisible = false; }

        /// <summary>
        /// Sequence numbers inside each RenderFragment lambda belong to that fragment's own
        /// builder, so 21–41 and 43–49 do not clash with the outer 0–20 and 42.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "btn-group shadow-none");
            builder.AddAttribute(2, "style", "padding: 3px");
            builder.OpenElement(3, "button");
            builder.AddAttribute(4, "id", Id);
            builder.AddAttribute(5, "class", "dxbl-btn dxbl-btn-secondary");
            // Passing this as the receiver makes the component re-render after the click, so the
            // new _PopupVisible value reaches the popup.
            builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OpenStoreViewer));
            builder.AddAttribute(7, "type", "button");
            builder.AddMarkupContent(8, "<img src=\"/images/TempImg/search.svg\" width=\"20\" height=\"20\">");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(9, "\r\n\r\n");

            builder.OpenComponent<DxPopup>(10);
            builder.AddAttribute(11, "ShowFooter", true);
            builder.AddAttribute(12, "MaxWidth", "60rem");
            builder.AddAttribute(13, "MaxHeight", "50rem");
            builder.AddAttribute(14, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, PopupClosing));
            // With outside clicks and Escape both off, the popup closes only through its own
            // controls, such as the footer Close button.
            builder.AddAttribute(15, "CloseOnOutsideClick", false);
            builder.AddAttribute(16, "CloseOnEscape", false);
            builder.AddAttribute(17, "HeaderText", IsActive ? "# of Active Stores" : "# of Expired Stores");
            builder.AddAttribute(18, "Visible", _PopupVisible);
            // Keeps the flag in step when the popup changes its own visibility, so a later render
            // does not reopen or hide it.
            builder.AddAttribute(19, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => { _PopupVisible = value; }));

            RenderFragment<IPopupElementInfo> bodyTemplate = popupContext => bodyBuilder =>
            {
                bodyBuilder.OpenComponent<DxGrid>(21);
                bodyBuilder.AddAttribute(22, "Data", (object)Stores);
                bodyBuilder.AddAttribute(23, "AllowSort", true);
                bodyBuilder.AddAttribute(24, "CssClass", "grd");
                // The page-size selector appears only when paging matters: with 25 stores it is
                // shown, and with 20 or fewer it is hidden.
                bodyBuilder.AddAttribute(25, "PageSizeSelectorVisible", Stores.Count > 20);
                bodyBuilder.AddAttribute(26, "PagerPosition", GridPagerPosition.Bottom);
                bodyBuilder.AddAttribute(27, "PageSize", 20);
                bodyBuilder.AddAttribute(28, "PageSizeSelectorItems", (IReadOnlyList<int>)new[] { 5, 10, 20, 50, 100 });
                bodyBuilder.AddAttribute(29, "PageSizeSelectorAllRowsItemVisible", true);
                bodyBuilder.AddAttribute(30, "PagerSwitchToInputBoxButtonCount", 5);
                bodyBuilder.AddAttribute(31, "PagerVisibleNumericButtonCount", 5);
                bodyBuilder.AddAttribute(32, "ShowSearchBox", true);
                // A delay of zero filters the grid on each keystroke.
                bodyBuilder.AddAttribute(33, "SearchBoxInputDelay", 0);
                bodyBuilder.AddAttribute(34, "EditFormButtonsVisible", false);

                RenderFragment columns = columnsBuilder =>
                {
                    columnsBuilder.OpenComponent<DxGridDataColumn>(36);
                    // The column is bound by property name, so it depends on StoreDTO exposing a
                    // property named Nickname.
                    columnsBuilder.AddAttribute(37, "FieldName", "Nickname");
                    columnsBuilder.AddAttribute(38, "SearchEnabled", true);
                    columnsBuilder.AddAttribute(39, "Caption", "Store Nickname");
                    columnsBuilder.AddAttribute(40, "Width", "100%");
                    columnsBuilder.AddAttribute(41, "TextAlignment", GridTextAlignment.Left);
                    columnsBuilder.CloseComponent();
                };
                bodyBuilder.AddAttribute(35, "Columns", columns);
                bodyBuilder.CloseComponent();
            };
            builder.AddAttribute(20, "BodyContentTemplate", bodyTemplate);

            RenderFragment<IPopupElementInfo> footerTemplate = popupContext => footerBuilder =>
            {
                footerBuilder.OpenElement(43, "div");
                footerBuilder.AddAttribute(44, "class", "mb-1");
                footerBuilder.OpenComponent<DxButton>(45);
                footerBuilder.AddAttribute(46, "RenderStyle", ButtonRenderStyle.Secondary);
                footerBuilder.AddAttribute(47, "Text", "Close");
                // Clearing the flag makes the next render pass Visible false, which hides the
                // popup.
                footerBuilder.AddAttribute(48, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, PopupClosing));
                footerBuilder.AddAttribute(49, "Id", "close-popup-btn");
                footerBuilder.CloseComponent();
                footerBuilder.CloseElement();
            };
            builder.AddAttribute(42, "FooterContentTemplate", footerTemplate);
            builder.CloseComponent();
        }
    }
}
