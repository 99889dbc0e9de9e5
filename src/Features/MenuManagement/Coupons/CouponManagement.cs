/*
 * Builds the coupon-code part of a form by hand through a RenderTreeBuilder: a SetCouponCodes
 * popup, a header layout item, a search box and a DevExpress grid of coupon codes. The popup's
 * parameters are two-way bound to fields of this partial class, and each change callback writes
 * the new value back into the matching field. The search text in _searchTxtMainTbl is shared
 * state: the text box writes it, and every grid cell template reads it to highlight matches. The
 * grid reads its rows from _couponCodesMain, and the two store columns turn store keys into
 * StoreDTO lists by looking them up in _allStores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App_ConsoleDx.Models;
using DevExpress.Blazor;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace App_ConsoleDx.Features.MenuManagement.Coupons
{
    public partial class CouponManagement
    {
        /// <summary>
        /// Every Open call here is paired with a Close call on the same builder. The sequence
        /// numbers are fixed constants for each call site, so Blazor's diff can match frames
        /// between renders. Keep them literal and unique when editing.
        /// </summary>
        private void BuildCouponFormItems(RenderTreeBuilder builder)
        {
            builder.OpenComponent<SetCouponCodes>(631);
            // When the pushed coupon's activation status is Activate, the popup's start limit
            // comes from its activation window, otherwise from _posStartDate. If Data or Object is
            // null, the comparison is false and the else branch is used. A null ActivateStartDate
            // becomes the default value of its underlying type.
            builder.AddAttribute(632, "LimitStartDate", _pushCoupon.Data?.Object?.ActivationStatus == BoolAttribAction.Activate ? _pushCoupon.ActivateStartDate.GetValueOrDefault() : _posStartDate);
            // Picks the end limit with the same rule as the start limit, so both limits always
            // come from the same source.
            builder.AddAttribute(633, "LimitEndDate", _pushCoupon.Data?.Object?.ActivationStatus == BoolAttribAction.Activate ? _pushCoupon.ActivateEndDate.GetValueOrDefault() : _posEndDate);
            // Hands the popup delegates rather than values, so it can call back into this class to
            // refresh the search table and to fetch the active codes.
            builder.AddAttribute(634, "UpdateTable", new GetSearchTable(OnSearchCodeInput));
            builder.AddAttribute(635, "GetActiveCodes", new GetActiveCodesDelegate(GetActiveCodes));
            builder.AddAttribute(636, "Visible", _setCoupCodePop);
            // Visible and VisibleChanged form a two-way binding. The callback is created with this
            // as receiver, so assigning _setCoupCodePop also re-renders this component.
            builder.AddAttribute(637, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _setCoupCodePop = value));
            builder.AddAttribute(638, "CouponStoreLists", _couponChannelsLists);
            // The popup can replace the channel list, and the new list is stored in
            // _couponChannelsLists for later renders.
            builder.AddAttribute(639, "CouponStoreListsChanged", EventCallback.Factory.Create<List<CouponChannel>>(this, value => _couponChannelsLists = value));
            builder.AddAttribute(640, "ActiveCouponList", _couponCodesOriginal);
            // The popup can replace the active code list, and the new list is stored in
            // _couponCodesOriginal.
            builder.AddAttribute(641, "ActiveCouponListChanged", EventCallback.Factory.Create<List<CouponCode>>(this, value => _couponCodesOriginal = value));
            // _setCouponCodesRef is assigned only after the popup instance has rendered, so it is
            // null before the first render completes.
            builder.AddComponentReferenceCapture(642, component => _setCouponCodesRef = (SetCouponCodes)component);
            builder.CloseComponent();
            builder.AddMarkupContent(643, "\r\n                        ");

            builder.OpenComponent<DxFormLayoutItem>(644);
            builder.AddAttribute(645, "ColSpanMd", 8);
            builder.AddAttribute(646, "CssClass", "mt-0");
            // The layout item's context argument is ignored. Its body is produced entirely by
            // BuildCouponHeaderItemContent.
            builder.AddAttribute(647, "ChildContent", (RenderFragment<object>)(context => new RenderFragment(BuildCouponHeaderItemContent)));
            builder.CloseComponent();
            builder.AddMarkupContent(657, "\r\n\r\n                        ");

            builder.OpenComponent<DxFormLayoutItem>(658);
            builder.AddAttribute(659, "ColSpanMd", 4);
            // The search box sits in a 4-column item next to the 8-column header, so the two share
            // one row of 12.
            builder.AddAttribute(660, "ChildContent", (RenderFragment<object>)(context => searchBuilder =>
            {
                searchBuilder.OpenElement(661, "div");
                searchBuilder.AddAttribute(662, "class", "col-md-4");
                searchBuilder.OpenComponent<DxTextBox>(663);
                // The handler is wrapped as a parameterless Action, so OnSearchCodeInput receives
                // none of the ChangeEventArgs. It reads the search state from fields instead.
                searchBuilder.AddAttribute(664, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, new Action(OnSearchCodeInput)));
                searchBuilder.AddAttribute(665, "Id", "coupon-code-search-input");
                // With OnInput, TextChanged fires on every keystroke rather than on blur, so
                // _searchTxtMainTbl follows the typed text as it is typed.
                searchBuilder.AddAttribute(666, "BindValueMode", BindValueMode.OnInput);
                searchBuilder.AddAttribute(667, "NullText", "Search...");
                searchBuilder.AddAttribute(668, "CssClass", "search justify-content-end");
                searchBuilder.AddAttribute(669, "Text", _searchTxtMainTbl);
                searchBuilder.AddAttribute(670, "TextChanged", EventCallback.Factory.Create<string>(this, value => _searchTxtMainTbl = value));
                // The expression tells the text box which field its value is bound to, alongside
                // the Text/TextChanged pair.
                searchBuilder.AddAttribute(671, "TextExpression", (System.Linq.Expressions.Expression<Func<string>>)(() => _searchTxtMainTbl));
                searchBuilder.CloseComponent();
                searchBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(672, "\r\n\r\n                        ");

            builder.OpenComponent<DxFormLayoutItem>(673);
            builder.AddAttribute(674, "ColSpanMd", 12);
            builder.AddAttribute(675, "ChildContent", (RenderFragment<object>)(context => gridBuilder =>
            {
                gridBuilder.OpenComponent<DxGrid>(676);
                // The grid binds directly to _couponCodesMain, the list that the search logic
                // filters.
                gridBuilder.AddAttribute(677, "Data", (object)_couponCodesMain);
                gridBuilder.AddAttribute(678, "SelectionMode", GridSelectionMode.Single);
                // Rows are keyed by CouponCodeId, so selection and row identity assume each code is
                // unique in the list.
                gridBuilder.AddAttribute(679, "KeyFieldName", "CouponCodeId");
                gridBuilder.AddAttribute(680, "CssClass", "grd CouponCodeTable");
                // The page size selector is shown only for more than 10 rows. With 8 rows it is
                // hidden, and all rows fit on one page of 50 anyway.
                gridBuilder.AddAttribute(681, "PageSizeSelectorVisible", _couponCodesMain.Count > 10);
                gridBuilder.AddAttribute(682, "PagerPosition", GridPagerPosition.Bottom);
                gridBuilder.AddAttribute(683, "PageSize", 50);
                gridBuilder.AddAttribute(684, "PageSizeSelectorItems", (IReadOnlyList<int>)new int[] { 5, 10, 20, 50, 100 });
                // Adds an "all rows" entry to the selector list of 5, 10, 20, 50 and 100.
                gridBuilder.AddAttribute(685, "PageSizeSelectorAllRowsItemVisible", true);
                gridBuilder.AddAttribute(686, "PagerSwitchToInputBoxButtonCount", 5);
                gridBuilder.AddAttribute(687, "PagerVisibleNumericButtonCount", 5);
                gridBuilder.AddAttribute(688, "EditFormButtonsVisible", false);
                gridBuilder.AddAttribute(689, "Columns", (RenderFragment)(columnsBuilder =>
                {
                    columnsBuilder.OpenComponent<DxGridDataColumn>(690);
                    columnsBuilder.AddAttribute(691, "FieldName", "CouponCodeStr");
                    columnsBuilder.AddAttribute(692, "Caption", "Coupon Code");
                    columnsBuilder.AddAttribute(693, "Width", "15%");
                    columnsBuilder.AddAttribute(694, "TextAlignment", GridTextAlignment.Left);
                    // Rows are sorted ascending by CouponCodeStr by default, and SortIndex 0 makes
                    // it the primary sort. The sort uses the code without its prefix, while the
                    // cell shows prefix plus code.
                    columnsBuilder.AddAttribute(695, "SortOrder", GridColumnSortOrder.Ascending);
                    columnsBuilder.AddAttribute(696, "SortIndex", 0);
                    columnsBuilder.AddAttribute(697, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        cellBuilder.OpenElement(698, "div");
                        cellBuilder.AddAttribute(699, "class", "d-flex justify-content-between align-items-center");
                        // A row item that is not a CouponCode gives null here, and the cell then
                        // renders an empty string.
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        // The displayed code joins the prefix and the code: prefix "AB" and code
                        // "123" give "AB123".
                        var _couponCode = _codeCtxt != null ? $"{_codeCtxt.CouponCodePrefix}{_codeCtxt.CouponCodeStr}" : string.Empty;
                        // The highlighter's output is cast to MarkupString, so Blazor inserts it
                        // as raw HTML without encoding. This lets highlight tags render as markup.
                        cellBuilder.AddContent(700, (MarkupString)App_ConsoleDx.Shared.UIHelper.HighlightSearchText(string.IsNullOrEmpty(_couponCode) ? string.Empty : _couponCode, _searchTxtMainTbl));
                        cellBuilder.AddMarkupContent(701, "\r\n                                                ");
                        // The copy button gets the plain combined code, without highlight markup,
                        // so the copied text is exactly what the user sees.
                        cellBuilder.OpenComponent<App_ConsoleDx.Components.CopyToClipboard>(702);
                        cellBuilder.AddAttribute(703, "Text", _couponCode);
                        cellBuilder.CloseComponent();
                        cellBuilder.CloseElement();
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(704, "\r\n                                    ");

                    columnsBuilder.OpenComponent<DxGridDataColumn>(705);
                    columnsBuilder.AddAttribute(706, "FieldName", "StartDate");
                    columnsBuilder.AddAttribute(707, "Caption", "Start Date");
                    columnsBuilder.AddAttribute(708, "TextAlignment", GridTextAlignment.Left);
                    // DisplayFormat "d" matches the template's ToString("d"), so highlighting runs
                    // on the same culture-dependent short date text the column would show.
                    columnsBuilder.AddAttribute(709, "DisplayFormat", "d");
                    columnsBuilder.AddAttribute(710, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        // A missing row or a null StartDate shows an empty cell, and there is
                        // nothing to highlight.
                        var _startDate = _codeCtxt != null && _codeCtxt.StartDate.HasValue
                            ? _codeCtxt.StartDate.Value.ToString("d")
                            : string.Empty;
                        cellBuilder.AddContent(711, (MarkupString)App_ConsoleDx.Shared.UIHelper.HighlightSearchText(_startDate, _searchTxtMainTbl));
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(712, "\r\n                                    ");

                    columnsBuilder.OpenComponent<DxGridDataColumn>(713);
                    columnsBuilder.AddAttribute(714, "FieldName", "EndDate");
                    columnsBuilder.AddAttribute(715, "Caption", "End Date");
                    columnsBuilder.AddAttribute(716, "TextAlignment", GridTextAlignment.Left);
                    columnsBuilder.AddAttribute(717, "DisplayFormat", "d");
                    columnsBuilder.AddAttribute(718, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        // Same null handling as the start date: no row or no EndDate gives an
                        // empty cell.
                        var _endDate = _codeCtxt != null && _codeCtxt.EndDate.HasValue
                            ? _codeCtxt.EndDate.Value.ToString("d")
                            : string.Empty;
                        cellBuilder.AddContent(719, (MarkupString)App_ConsoleDx.Shared.UIHelper.HighlightSearchText(_endDate, _searchTxtMainTbl));
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(720, "\r\n                                    ");

                    columnsBuilder.OpenComponent<DxGridDataColumn>(721);
                    columnsBuilder.AddAttribute(722, "FieldName", "Quantity");
                    columnsBuilder.AddAttribute(723, "Caption", "Quantity");
                    columnsBuilder.AddAttribute(724, "TextAlignment", GridTextAlignment.Left);
                    columnsBuilder.AddAttribute(725, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        // Quantity is formatted with the default ToString, so search text is
                        // matched against the plain integer digits.
                        var _quantity = _codeCtxt != null && _codeCtxt.Quantity.HasValue
                            ? _codeCtxt.Quantity.Value.ToString()
                            : string.Empty;
                        cellBuilder.AddContent(726, (MarkupString)App_ConsoleDx.Shared.UIHelper.HighlightSearchText(_quantity, _searchTxtMainTbl));
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(727, "\r\n                                    ");

                    columnsBuilder.OpenComponent<DxGridDataColumn>(728);
                    columnsBuilder.AddAttribute(729, "FieldName", "Cost");
                    columnsBuilder.AddAttribute(730, "Caption", "Cost");
                    columnsBuilder.AddAttribute(731, "TextAlignment", GridTextAlignment.Left);
                    // Cost uses the "c" currency format of the current culture. A cost of 5 shows
                    // as "$5.00" under en-US, and the search text is matched against that string,
                    // symbol included.
                    columnsBuilder.AddAttribute(732, "DisplayFormat", "c");
                    columnsBuilder.AddAttribute(733, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        var _cost = _codeCtxt != null && _codeCtxt.Cost.HasValue
                            ? _codeCtxt.Cost.Value.ToString("c")
                            : string.Empty;
                        cellBuilder.AddContent(734, (MarkupString)App_ConsoleDx.Shared.UIHelper.HighlightSearchText(_cost, _searchTxtMainTbl));
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(735, "\r\n                                    ");

                    columnsBuilder.OpenComponent<DxGridDataColumn>(736);
                    columnsBuilder.AddAttribute(737, "FieldName", "NoOfActiveStores");
                    columnsBuilder.AddAttribute(738, "Width", "17%");
                    columnsBuilder.AddAttribute(739, "Caption", "# Of Active Stores");
                    columnsBuilder.AddAttribute(740, "TextAlignment", GridTextAlignment.Left);
                    columnsBuilder.AddAttribute(741, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        cellBuilder.OpenElement(742, "div");
                        cellBuilder.AddAttribute(743, "class", "d-flex justify-content-between align-items-center");
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        // Keeps each _allStores entry whose key appears in the row's ActiveStores
                        // and returns the StoreDTO values. The result keeps _allStores order, and
                        // every cell render scans the whole store set.
                        var _activeStores = _codeCtxt != null
                            ? _allStores.Where(x => _codeCtxt.ActiveStores.Contains(x.Key)).Select(x => x.Value).ToList()
                            : new List<StoreDTO>();
                        cellBuilder.OpenElement(744, "span");
                        // The number shown is the row's NoOfActiveStores field value, taken from
                        // the cell context. The list passed to the popup is built separately from
                        // ActiveStores.
                        cellBuilder.AddContent(745, _cellCtxt.Value);
                        cellBuilder.CloseElement();
                        cellBuilder.AddMarkupContent(746, "\r\n                                                ");
                        cellBuilder.OpenComponent<StoresByCouponCode>(747);
                        cellBuilder.AddAttribute(748, "IsActive", true);
                        cellBuilder.AddAttribute(749, "Stores", _activeStores);
                        // The id is the code string plus "-active-id". It is unique only while
                        // codes are unique, and a null row gives just "-active-id".
                        cellBuilder.AddAttribute(750, "Id", $"{_codeCtxt?.CouponCodeStr}-active-id");
                        cellBuilder.CloseComponent();
                        cellBuilder.CloseElement();
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(751, "\r\n                                    ");

                    columnsBuilder.OpenComponent<DxGridDataColumn>(752);
                    columnsBuilder.AddAttribute(753, "FieldName", "NoOfExpiredStores");
                    columnsBuilder.AddAttribute(754, "Width", "17%");
                    columnsBuilder.AddAttribute(755, "Caption", "# Of Expired Stores");
                    columnsBuilder.AddAttribute(756, "TextAlignment", GridTextAlignment.Left);
                    columnsBuilder.AddAttribute(757, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_cellCtxt => cellBuilder =>
                    {
                        cellBuilder.OpenElement(758, "div");
                        cellBuilder.AddAttribute(759, "class", "d-flex justify-content-between align-items-center");
                        var _codeCtxt = _cellCtxt.DataItem as CouponCode;
                        // Mirrors the active-store lookup, using the row's ExpiredStores keys
                        // against _allStores.
                        var _expiredStores = _codeCtxt != null
                            ? _allStores.Where(x => _codeCtxt.ExpiredStores.Contains(x.Key)).Select(x => x.Value).ToList()
                            : new List<StoreDTO>();
                        cellBuilder.OpenElement(760, "span");
                        cellBuilder.AddContent(761, _cellCtxt.Value);
                        cellBuilder.CloseElement();
                        cellBuilder.AddMarkupContent(762, "\r\n                                                ");
                        cellBuilder.OpenComponent<StoresByCouponCode>(763);
                        // IsActive false makes the same StoresByCouponCode component show the
                        // expired set. Unlike the active column, no Id is passed here.
                        cellBuilder.AddAttribute(764, "IsActive", false);
                        cellBuilder.AddAttribute(765, "Stores", _expiredStores);
                        cellBuilder.CloseComponent();
                        cellBuilder.CloseElement();
                    }));
                    columnsBuilder.CloseComponent();
                }));
                // Closes the grid. The layout item that holds it is closed next, so the builder's
                // frames stay balanced at the end of the method.
                gridBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
