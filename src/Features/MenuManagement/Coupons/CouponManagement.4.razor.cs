namespace App_ConsoleDx.Features.MenuManagement.Coupons
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Linq;
    using System.Linq.Expressions;
    using App_ConsoleDx.Components;
    using App_ConsoleDx.Components.Abstract;
    using App_ConsoleDx.Features.StoreHierarchy;
    using App_ConsoleDx.Models;
    using App_ConsoleDx.Shared;
    using App_ConsoleDx.Shared.ResourceFiles;
    using DevExpress.Blazor;
    using Lib_Common.Shared.DataPush;
    using Lib_Common.Shared.Dto;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Web;
    using Newtonsoft.Json;
    using static App_ConsoleDx.Shared.ValidatorHelper;

    public partial class CouponManagement
    {
        private SetCouponCodes _setCouponCodesRef;

        private DateTime _posStartDate;
        private DateTime _posEndDate;

        private RenderFragment SelectCodesItemTemplate(object context)
        {
            // The template ignores its context; the button's visibility is read from _pushCoupon
            // each time the fragment renders.
            return new RenderFragment(BuildSelectCodesItem);
        }

        private void BuildSelectCodesItem(RenderTreeBuilder builder)
        {
            var activationStatus = _pushCoupon.Data?.Object?.ActivationStatus;
            // The Select Codes button shows only when the coupon is being deactivated or is
            // already applied. If the push model or its object is null, the status is null and the
            // button stays hidden.
            var selectCodesVisible = activationStatus == BoolAttribAction.ToDeactivate
                || activationStatus == BoolAttribAction.IsApplied;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col text-center");
            builder.AddMarkupContent(2, "<label class=\"dxbl-fl-cpt dxbl-text\" style=\"font-size: 1.15rem;\">\r\n    Coupon Codes to Activate\r\n</label>\r\n");
            builder.OpenComponent<DxButton>(3);
            builder.AddAttribute(4, "Text", "Select Codes");
            builder.AddAttribute(5, "RenderStyle", ButtonRenderStyle.Primary);
            // The lambda drops the mouse event because OpenSetCouponCode takes no arguments.
            builder.AddAttribute(6, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => { OpenSetCouponCode(); }));
            builder.AddAttribute(7, "Id", "select-code-btn");
            builder.AddAttribute(8, "Visible", selectCodesVisible);
            builder.CloseComponent();
            builder.CloseElement();
        }

        private RenderFragment SearchBoxItemTemplate(object context) => builder =>
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-4");
            builder.OpenComponent<DxTextBox>(2);
            // The raw oninput handler runs alongside the two-way Text binding. OnInput bind mode
            // keeps _searchTxtMainTbl current on every keystroke, so the cell highlighting can
            // follow typing.
            builder.AddAttribute(3, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSearchCodeInput));
            builder.AddAttribute(4, "Id", "coupon-code-search-input");
            builder.AddAttribute(5, "BindValueMode", BindValueMode.OnInput);
            builder.AddAttribute(6, "NullText", "Search...");
            builder.AddAttribute(7, "CssClass", "search justify-content-end");
            builder.AddAttribute(8, "Text", _searchTxtMainTbl);
            builder.AddAttribute(9, "TextChanged", EventCallback.Factory.Create<string>(this, value => _searchTxtMainTbl = value));
            builder.AddAttribute(10, "TextExpression", (Expression<Func<string>>)(() => _searchTxtMainTbl));
            builder.CloseComponent();
            builder.CloseElement();
        };

        private RenderFragment CouponCodesGridTemplate(object context) => builder =>
        {
            builder.OpenComponent<DxGrid>(0);
            builder.AddAttribute(1, "Data", _couponCodesMain);
            builder.AddAttribute(2, "SelectionMode", GridSelectionMode.Single);
            // Rows are keyed on CouponCode, so single selection relies on each code in
            // _couponCodesMain being unique.
            builder.AddAttribute(3, "KeyFieldName", "CouponCode");
            builder.AddAttribute(4, "CssClass", "grd CouponCodeTable");
            // The page size selector appears only when there are more than 10 codes. Since the
            // grid is not a component parameter, this is re-evaluated only when the fragment
            // re-renders.
            builder.AddAttribute(5, "PageSizeSelectorVisible", _couponCodesMain.Count > 10);
            builder.AddAttribute(6, "PagerPosition", GridPagerPosition.Bottom);
            builder.AddAttribute(7, "PageSize", 50);
            builder.AddAttribute(8, "PageSizeSelectorItems", new int[] { 5, 10, 20, 50, 100 });
            builder.AddAttribute(9, "PageSizeSelectorAllRowsItemVisible", true);
            builder.AddAttribute(10, "PagerSwitchToInputBoxButtonCount", 5);
            builder.AddAttribute(11, "PagerVisibleNumericButtonCount", 5);
            builder.AddAttribute(12, "EditFormButtonsVisible", false);
            builder.AddAttribute(13, "Columns", (RenderFragment)(columnsBuilder =>
            {
                columnsBuilder.OpenComponent<DxGridDataColumn>(0);
                columnsBuilder.AddAttribute(1, "FieldName", "CouponCodeStr");
                columnsBuilder.AddAttribute(2, "Caption", "Coupon Code");
                columnsBuilder.AddAttribute(3, "Width", "15%");
                columnsBuilder.AddAttribute(4, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(5, "SortOrder", GridColumnSortOrder.Ascending);
                columnsBuilder.AddAttribute(6, "SortIndex", 0);
                columnsBuilder.AddAttribute(7, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    cellBuilder.OpenElement(0, "div");
                    cellBuilder.AddAttribute(1, "class", "d-flex justify-content-between align-items-center");
                    var couponCode = _cellCtxt.DataItem as CouponCode;
                    // The shown and copied text is the prefix joined to the code, while the column
                    // sorts and filters on CouponCodeStr alone. For example, prefix "SP" and code
                    // "100" show as "SP100" but sort as "100".
                    var couponCodeStr = couponCode is not null ? couponCode.CouponCodePrefix + couponCode.CouponCodeStr : string.Empty;
                    // The result is emitted as raw markup so the highlight tags render as HTML.
                    cellBuilder.AddContent(2, (MarkupString)UIHelper.HighlightSearchText(string.IsNullOrEmpty(couponCodeStr) ? string.Empty : couponCodeStr, _searchTxtMainTbl));
                    cellBuilder.OpenComponent<CopyToClipboard>(3);
                    cellBuilder.AddAttribute(4, "Text", couponCodeStr);
                    cellBuilder.CloseComponent();
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();

                // Sequence numbers keep rising across columns so every frame in this builder has a
                // unique, stable position for diffing.
                columnsBuilder.OpenComponent<DxGridDataColumn>(8);
                columnsBuilder.AddAttribute(9, "FieldName", "StartDate");
                columnsBuilder.AddAttribute(10, "Caption", "Start Date");
                columnsBuilder.AddAttribute(11, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(12, "DisplayFormat", "d");
                columnsBuilder.AddAttribute(13, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    var codeReceived = _cellCtxt.DataItem as CouponCode;
                    // Formatted with "d" to match the column's DisplayFormat, so the highlighted
                    // text is the same text the grid would show. A missing date renders as empty.
                    var startDate = codeReceived is not null && codeReceived.StartDate.HasValue
                        ? codeReceived.StartDate.Value.ToString("d") : string.Empty;
                    cellBuilder.AddContent(0, (MarkupString)UIHelper.HighlightSearchText(startDate, _searchTxtMainTbl));
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(14);
                columnsBuilder.AddAttribute(15, "FieldName", "EndDate");
                columnsBuilder.AddAttribute(16, "Caption", "End Date");
                columnsBuilder.AddAttribute(17, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(18, "DisplayFormat", "d");
                columnsBuilder.AddAttribute(19, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    var codeReceived = _cellCtxt.DataItem as CouponCode;
                    var endDate = codeReceived is not null && codeReceived.EndDate.HasValue
                        ? codeReceived.EndDate.Value.ToString("d") : string.Empty;
                    cellBuilder.AddContent(0, (MarkupString)UIHelper.HighlightSearchText(endDate, _searchTxtMainTbl));
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(20);
                columnsBuilder.AddAttribute(21, "FieldName", "Quantity");
                columnsBuilder.AddAttribute(22, "Caption", "Quantity");
                columnsBuilder.AddAttribute(23, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(24, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    var codeReceived = _cellCtxt.DataItem as CouponCode;
                    var quantity = codeReceived is not null && codeReceived.Quantity.HasValue
                        ? codeReceived.Quantity.Value.ToString() : string.Empty;
                    cellBuilder.AddContent(0, (MarkupString)UIHelper.HighlightSearchText(quantity, _searchTxtMainTbl));
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(25);
                columnsBuilder.AddAttribute(26, "FieldName", "Cost");
                columnsBuilder.AddAttribute(27, "Caption", "Cost");
                columnsBuilder.AddAttribute(28, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(29, "DisplayFormat", "c");
                columnsBuilder.AddAttribute(30, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    var codeReceived = _cellCtxt.DataItem as CouponCode;
                    // Uses the current culture's currency format, to match the "c" DisplayFormat.
                    var cost = codeReceived is not null && codeReceived.Cost.HasValue
                            ? codeReceived.Cost.Value.ToString("c") : string.Empty;
                    cellBuilder.AddContent(0, (MarkupString)UIHelper.HighlightSearchText(cost, _searchTxtMainTbl));
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(31);
                columnsBuilder.AddAttribute(32, "FieldName", "NoOfActiveStores");
                columnsBuilder.AddAttribute(33, "Width", "17%");
                columnsBuilder.AddAttribute(34, "Caption", "# Of Active Stores");
                columnsBuilder.AddAttribute(35, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(36, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    cellBuilder.OpenElement(0, "div");
                    cellBuilder.AddAttribute(1, "class", "d-flex justify-content-between align-items-center");
                    // Resolves the ids in ActiveStores against _allStores. Ids with no entry in
                    // _allStores are dropped, so the popup list can be shorter than the count
                    // shown beside it.
                    var fee = _cellCtxt.DataItem as CouponCode;
                    var stores = fee is not null ? _allStores.Where(x => fee.ActiveStores.Contains(x.Key)).Select(x => x.Value).ToList()
                        : new List<StoreDTO>();
                    cellBuilder.OpenElement(2, "span");
                    // The count comes from the column value, not from the resolved list, so the
                    // two are not forced to agree.
                    cellBuilder.AddContent(3, _cellCtxt.Value);
                    cellBuilder.CloseElement();
                    cellBuilder.OpenComponent<StoresByCouponCode>(4);
                    cellBuilder.AddAttribute(5, "IsActive", true);
                    cellBuilder.AddAttribute(6, "Stores", stores);
                    // The element id is built from the bare code without its prefix; a null item
                    // gives "-active-id".
                    cellBuilder.AddAttribute(7, "Id", fee?.CouponCodeStr + "-active-id");
                    cellBuilder.CloseComponent();
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(37);
                columnsBuilder.AddAttribute(38, "FieldName", "NoOfExpiredStores");
                columnsBuilder.AddAttribute(39, "Width", "17%");
                columnsBuilder.AddAttribute(40, "Caption", "# Of Expired Stores");
                columnsBuilder.AddAttribute(41, "TextAlignment", GridTextAlignment.Left);
                columnsBuilder.AddAttribute(42, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                {
                    cellBuilder.OpenElement(0, "div");
                    cellBuilder.AddAttribute(1, "class", "d-flex justify-content-between align-items-center");
                    var coupCode = _cellCtxt.DataItem as CouponCode;
                    var stores = coupCode is not null ? _allStores.Where(x => coupCode.ExpiredStores.Contains(x.Key)).Select(x => x.Value).ToList()
                        : new List<StoreDTO>();
                    cellBuilder.OpenElement(2, "span");
                    cellBuilder.AddContent(3, _cellCtxt.Value);
                    cellBuilder.CloseElement();
                    // Unlike the active column, no Id is passed to the expired-stores popup.
                    cellBuilder.OpenComponent<StoresByCouponCode>(4);
                    cellBuilder.AddAttribute(5, "IsActive", false);
                    cellBuilder.AddAttribute(6, "Stores", stores);
                    cellBuilder.CloseComponent();
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        };

        public partial class PushCoupon : CouponPushFE, IEditModel
        {
            /// <summary>
            /// Ignored during serialization so the back-reference to the page is never serialized
            /// with the push data.
            /// </summary>
            [JsonIgnore]
            public LocalizedComponent Component { get; }

            public LocalizedComponent GetHostComponent()
            {
                return Component;
            }

            /// <summary>
            /// Every member is validated on every pass; no field is exempt.
            /// </summary>
            public bool IsValidationNeeded(string memberName)
            {
                return true;
            }

            public PushCoupon(CouponManagement component)
            {
                Component = component;
            }

            /// <summary>
            /// At least one store must be picked from the hierarchy tree; an empty list fails with
            /// a localized message.
            /// </summary>
            [EnsureMinimumElements(1, ErrorMessageResourceName = nameof(Resource.ValidatorMsg_SelectStoreFromHierarchyCoupon)
            , ErrorMessageResourceType = typeof(Resource))]
            public List<TreeDataItem> SelectedStores { get; set; } = new();


            [TimeSensitiveOptionRequiredValidation]
            public Dictionary<DayOfWeekObj, TimeSpanObj> TimeSensitiveOptions { get; set; } = new();

            [CheckBoxRequiredValidation]
            public List<OrderTypeListObj> OrderTypes { get; set; } = new();

            [Required(ErrorMessageResourceName = nameof(Resource.ValidatorMsg_SelectStoreHierarchy)
            , ErrorMessageResourceType = typeof(Resource))]
            public StoreHierarchyDTO SelectedHier { get; set; }

            [Required(ErrorMessageResourceName = nameof(Resource.ValidatorMsg_RequireCoupon)
            , ErrorMessageResourceType = typeof(Resource))]
            public Coupon SelectedCoupon { get; set; }

            /// <summary>
            /// The attribute guards this flag against being changed.
            /// </summary>
            [DoNotModifyValidation]
            public bool IsScheduled { get; set; }

            [StartDateValidation]
            public DateTime? ActivateStartDate { get; set; }
        }

        /// <summary>
        /// Maps one channel's coupon codes to push items that all carry that channel's id. The
        /// query is lazy, so the POS dates are read when it is enumerated, not when this is called.
        /// </summary>
        private IEnumerable<CouponInfoCodeChannel> PopulateCouponCodesChannelPush(CouponChannel x)
            => x.CouponCodes.Where(z => z.CodeStatus != BoolAttribAction.NoChange).Select(z => new CouponInfoCodeChannel
            {
                ChannelId = x.ChannelId,
                Action = z.CodeStatus is BoolAttribAction.ToActivate
                    ? CouponCodeActivateAction.Activate : CouponCodeActivateAction.Deactivate,
                CouponCodeId = z.CouponCodeId,
                Cost = z.Cost,
                EndDate = z.EndDate ?? _posEndDate,
                StartDate = z.StartDate ?? _posStartDate,
                Quantity = z.Quantity,
            });
    }
}
