/*
 * Runs the price push page: it lists the brand's price pushes in a DevExpress grid and lets the
 * user create, edit, undo, abort and delete them. OnInitializedAsync loads the pushes into
 * _pushes, which the grid shows, and the rest of the UI is built by hand in BuildRenderTree and
 * its Render helpers. Creating or editing goes through Grid_CustomizeEditModel, which hands
 * _editPush to the popup form. In that form, choosing a store loads its price groups, and choosing
 * a price group loads its menu categories. Saving goes from Grid_EditModelSavingAsync through
 * CreatePushTypedDto to the repository. Row actions go from ShowContextMenu to BuildContextMenu
 * and then CtxtMIClick, and all of these share _editPush, so it must be filled before the form,
 * the menu or a save reads it.
 */
using App_ConsoleDx.Auth;
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Features.MainLayout;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Extensions;
using Lib_Common.Shared.Model.Item;
using Lib_Common.Shared.Model.PricePush;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using static Lib_Common.Shared.Extensions.EnumExtension;

namespace App_ConsoleDx.Features.MenuManagement.PricePushes;

/// <summary>
/// Any signed-in user passes this attribute; BuildRenderTree then narrows the content to the roles
/// given to AuthorizeView.
/// </summary>
[Authorize]
[Route("/pricepush")]
public class PricePushes : LocalizedComponent
{
    [Inject] private AppStateService _appService { get; set; } = default!;
    [Inject] private IStringLocalizer<Shared.ResourceFiles.Resource> _localizer { get; set; } = default!;
    [Inject] private IJSRuntime JSRuntime { get; set; } = default!;
    [Inject] private ApiExceptionHandler apiExHandler { get; set; } = default!;
    /// <summary>
    /// Repository used to list pushes, fetch a store's price groups and post every push action
    /// (approve, schedule, update, undo, abort, delete).
    /// </summary>
    [Inject] private IPricePushRepo _pushRepo { get; set; } = default!;
    [Inject] private IItemRepo _itemRepo { get; set; } = default!;
    /// <summary>
    /// Stores, hierarchies and timezones are fetched on demand in Grid_CustomizeEditModel and
    /// EditPush, not at page start.
    /// </summary>
    [Inject] private IStoreRepo _storeRepo { get; set; } = default!;
    [Inject] private IStoreHierarchyRepo _storeHierRepo { get; set; } = default!;
    [Inject] private IGeoRepo _geoRepo { get; set; } = default!;

    /// <summary>
    /// Grid data source. DxGrid reacts to ObservableCollection changes, so the Add, Remove and
    /// index assignment calls in the action methods refresh rows without rebinding Data.
    /// </summary>
    private ObservableCollection<PricePushFE> _pushes { get; set; } = default!;
    private string _searchText = String.Empty;
    /// <summary>
    /// Set from e.IsNew in Grid_CustomizeEditModel. It picks the popup header text and the IsNew
    /// flag for ValidationPopup, and it decides whether ExecuteAction appends a row or replaces
    /// one.
    /// </summary>
    private bool _isNewEntity;
    /// <summary>
    /// Pushes as first loaded; _pushes starts as a copy of this list and is the one that changes
    /// afterwards.
    /// </summary>
    private List<PricePushFE> _allPushes = default!;

    /// <summary>
    /// Shared edit model for the popup form, the context menu actions and the save path.
    /// ShowContextMenu or Grid_CustomizeEditModel replaces it before each use.
    /// </summary>
    public PricePushes.EditPricePush _editPush = default!;
    /// <summary>
    /// Rebuilt on every row menu click by BuildContextMenu; RenderContextMenu turns each entry into
    /// a DxContextMenuItem.
    /// </summary>
    private List<DxContextMenuItem> _contextMenuItems { get; set; } = new();
    private PricePushFE _contextMenuPush = default!;
    private DxGrid _grid { get; set; } = default!;
    private DxContextMenu _contextMenu = default!;
    private List<ItemCategoryDTO> _selectedMenuCats = new();
    private List<LocalizedMenuItem> _availableItems = new();
    /// <summary>
    /// Holds only hierarchies whose AllowDuplicates is false. EditPush sorts them by name, but the
    /// lazy load in Grid_CustomizeEditModel does not.
    /// </summary>
    private List<StoreHierarchyDTO> _storeHierarchies = default!;
    private List<Timezone> _timezones = default!;
    
    
    /// <summary>
    /// Price groups of the source store currently selected, keyed by PriceGroupId.
    /// CreatePushTypedDto reads the chosen group back from here by id.
    /// </summary>
    private Dictionary<int, LocalizedPriceGroup> _priceGroupDict = new();
    /// <summary>
    /// Every PriceGroupTypeEnum value mapped to the localized text of its description; it feeds the
    /// target type combobox.
    /// </summary>
    private Dictionary<PriceGroupTypeEnum, string> _priceGroupTypes = default!;
    /// <summary>
    /// Category nodes with their item nodes as children, built in
    /// SelectedItemChanged(LocalizedPriceGroup). Category ids are negated to keep them apart from
    /// item ids.
    /// </summary>
    private List<TreeViewNestedItem> _treeViewMenus = new();
    /// <summary>
    /// Stores keyed by StoreKey. Its values fill the source store combobox, and the whole
    /// dictionary goes to PushScheduler.
    /// </summary>
    private Dictionary<string, StoreDTO> _allStores = new();
    /// <summary>
    /// Target price group type picked in the form. Its Key, not _editPush.PriceGroupType, is what
    /// CreatePushTypedDto sends.
    /// </summary>
    private KeyValuePair<PriceGroupTypeEnum, string> _menuTypeObj { get; set; } = new();
    /// <summary>
    /// Captured MenuItemsList. At save time CreatePushTypedDto asks it for the selected item ids.
    /// </summary>
    private MenuItemsList _itemsTree = default!;
    private bool _validPopup = false;
    private PushScheduler PushSchedulerRef { get; set; } = default!;
    /// <summary>
    /// Used as the Blazor key of MenuItemsList. Giving it a new Guid makes Blazor discard the old
    /// tree component and build a fresh one, so selection state inside it does not carry over to
    /// another price group.
    /// </summary>
    private Guid _treeItemsKey = Guid.NewGuid();
    /// <summary>
    /// The grid edit form's EditContext, taken again on each render of the form. The validation
    /// boxes and OnTreeClick validate against it.
    /// </summary>
    private EditContext _editContext = default!;

    #region Layout

    /// <summary>
    /// Appended after the AuthorizeView markup on every render. RenderGrid uses pw-1000 for the
    /// popup width, Grid_CustomizeElement uses highlighted-item-fail for failed rows, and the form
    /// groups use the id and height rules.
    /// </summary>
    private const string PageStyle = @"<style>
    .icon-folder:before {
        content: 'u';
        font-family: ""adoraiconfont"";
        font-size: 1.2rem;
        margin-left: 2px;
    }

    .dxbs-editor-dropdown-button {
        color: #212529 !important;
        background-color: #fff !important;
        border-color: #fff !important;
    }

    .highlighted-item-fail > td {
        background-color: #FFB8B8;
    }

    .menu-items-list {
        height: 337px !important;
    }

    .chi-300-fixed {
        height: 300px !important;
    }

    input:not([id]) {
        margin-left: 0.25rem !important;
        vertical-align: text-bottom;
        height: 16px;
        width: 16px;
    }

    #displayName {
        font-size: 1rem;
    }

    .HierItem {
        font-size: 1rem;
    }

    .ter {
        text-align: right;
    }

    .default-tree-view-ul {
        list-style-type: none;
        padding-inline-start: 1.2rem;
    }

    @media (min-width: 1199.98px) {
        dxbl-modal > .dxbs-modal > .dxbs-popup.pw-1000 {
            max-width: 1000px;
            width: 1000px;
        }
    }

    #flg-source > dxbl-group-control {
        height: 542px !important;
    }

    #flg-destination > dxbl-group-control {
        height: 542px !important;
    }

    .h-330 {
        height: 300px !important;
    }

</style>";

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders; each
    /// must stay unique and keep its place when markup changes. AuthorizeView picks
    /// RenderAuthorized or RenderNotAuthorized and ignores the authentication state passed in.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<AuthorizeView>(0);
        // The Roles value is a comma-separated list, so a user in either role sees the authorized
        // content.
        builder.AddAttribute(1, "Roles", "132, 136");
        builder.AddAttribute(2, "Authorized", (RenderFragment<AuthenticationState>)(authState => RenderAuthorized));
        builder.AddAttribute(282, "NotAuthorized", (RenderFragment<AuthenticationState>)(authState => RenderNotAuthorized));
        builder.CloseComponent();
        // The line break and the style block sit outside AuthorizeView, so they render whether or
        // not the user is authorized.
        builder.AddMarkupContent(284, "\r\n\r\n");
        builder.AddMarkupContent(285, PageStyle);
    }

    private void RenderNotAuthorized(RenderTreeBuilder builder)
    {
        builder.OpenComponent<NotAuth>(283);
        builder.CloseComponent();
    }

    /// <summary>
    /// The title, header and Add button always render here. The grid and context menu appear only
    /// once _pushes is set, so a failed load in OnInitializedAsync leaves just the header.
    /// </summary>
    private void RenderAuthorized(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(3);
        builder.AddAttribute(4, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddMarkupContent(5, "Menu Item Price Push")));
        builder.CloseComponent();

        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "col-12 row pb-2 plr-0");
        builder.AddAttribute(9, "style", "margin-left: 0");
        builder.AddMarkupContent(10, "<div class=\"col-6 justify-content-start d-flex\" style=\"padding-left: 0\"><h3>Menu Item Price Push</h3></div>");
        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "col-6 d-flex justify-content-end pe-0");
        builder.OpenComponent<DxButton>(13);
        builder.AddAttribute(14, "RenderStyle", ButtonRenderStyle.Primary);
        builder.AddAttribute(15, "RenderStyleMode", ButtonRenderStyleMode.Contained);
        builder.AddAttribute(16, "Text", (string)_localizer["AddMenuPricePush"]);
        // Starting a new-row edit makes the grid call Grid_CustomizeEditModel with IsNew true,
        // which builds a blank EditPricePush.
        builder.AddAttribute(17, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await _grid.StartEditNewRowAsync()));
        builder.AddAttribute(18, "Id", "create-pp-btn");
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        if (_pushes != null)
        {
            RenderGrid(builder);
            RenderContextMenu(builder);
        }
    }

    /// <summary>
    /// Popup-form grid with its own edit buttons hidden, so the form content comes only from
    /// RenderEditForm. The header text reads _isNewEntity, which Grid_CustomizeEditModel sets
    /// before the popup renders.
    /// </summary>
    private void RenderGrid(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGrid>(19);
        builder.AddAttribute(20, "Data", _pushes);
        builder.AddAttribute(21, "SelectionMode", GridSelectionMode.Single);
        builder.AddAttribute(22, "KeyFieldName", "PricePushId");
        builder.AddAttribute(23, "CssClass", "grd chi-820-overflow");
        builder.AddAttribute(24, "PageSizeSelectorVisible", true);
        builder.AddAttribute(25, "PagerPosition", GridPagerPosition.Bottom);
        builder.AddAttribute(26, "PageSize", 50);
        builder.AddAttribute(27, "PageSizeSelectorItems", new int[] { 5, 10, 20, 50, 100 });
        builder.AddAttribute(28, "PageSizeSelectorAllRowsItemVisible", true);
        builder.AddAttribute(29, "PagerSwitchToInputBoxButtonCount", 5);
        builder.AddAttribute(30, "PagerVisibleNumericButtonCount", 5);
        builder.AddAttribute(31, "AllowSort", true);
        builder.AddAttribute(32, "PopupEditFormCssClass", "pw-1000");
        builder.AddAttribute(33, "EditFormButtonsVisible", false);
        builder.AddAttribute(34, "PopupEditFormHeaderText", _isNewEntity ? "Setup Price Push" : "Edit Price Push");
        builder.AddAttribute(35, "EditMode", GridEditMode.PopupEditForm);
        builder.AddAttribute(36, "CustomizeEditModel", EventCallback.Factory.Create<GridCustomizeEditModelEventArgs>(this, Grid_CustomizeEditModel));
        builder.AddAttribute(37, "CustomizeElement", new Action<GridCustomizeElementEventArgs>(Grid_CustomizeElement));
        builder.AddAttribute(38, "EditModelSaving", EventCallback.Factory.Create<GridEditModelSavingEventArgs>(this, Grid_EditModelSavingAsync));
        builder.AddAttribute(39, "ShowSearchBox", true);
        builder.AddAttribute(40, "SearchBoxInputDelay", 0);
        builder.AddAttribute(41, "Columns", (RenderFragment)RenderGridColumns);
        builder.AddAttribute(106, "EditFormTemplate", (RenderFragment<GridEditFormTemplateContext>)(editFormContext => formBuilder => RenderEditForm(formBuilder, editFormContext)));
        // The captured grid is what the Add button and EditPush call to open the popup.
        builder.AddComponentReferenceCapture(272, grid => _grid = (DxGrid)grid);
        builder.CloseComponent();
    }

    private void RenderGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxGridDataColumn>(42);
        builder.AddAttribute(43, "FieldName", "PushId");
        builder.AddAttribute(44, "Caption", "Push Id");
        builder.AddAttribute(45, "Width", "7%");
        builder.AddAttribute(46, "TextAlignment", GridTextAlignment.Center);
        builder.AddAttribute(47, "SearchEnabled", true);
        builder.AddAttribute(48, "DisplayFormat", "D");
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(50);
        builder.AddAttribute(51, "FieldName", "Description");
        builder.AddAttribute(52, "Caption", "Description");
        builder.AddAttribute(53, "Width", "25%");
        builder.AddAttribute(54, "TextAlignment", GridTextAlignment.Left);
        builder.AddAttribute(55, "SearchEnabled", true);
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(57);
        builder.AddAttribute(58, "FieldName", "CreatedDate");
        builder.AddAttribute(59, "Caption", (string)_localizer["CouponMgm_CreatedDate"]);
        builder.AddAttribute(60, "Width", "12%");
        builder.AddAttribute(61, "DisplayFormat", "g");
        builder.AddAttribute(62, "SortOrder", GridColumnSortOrder.Ascending);
        builder.AddAttribute(63, "SortIndex", 0);
        builder.AddAttribute(64, "SearchEnabled", true);
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(66);
        builder.AddAttribute(67, "FieldName", "ScheduledDate");
        builder.AddAttribute(68, "SearchEnabled", true);
        builder.AddAttribute(69, "Caption", (string)_localizer["CouponMgm_ScheduledDate"]);
        builder.AddAttribute(70, "DisplayFormat", "g");
        builder.AddAttribute(71, "Width", "25%");
        builder.AddAttribute(72, "TextAlignment", GridTextAlignment.Left);
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(74);
        builder.AddAttribute(75, "FieldName", "PriceGroupName");
        builder.AddAttribute(76, "Caption", "Price Group");
        builder.AddAttribute(77, "Width", "13%");
        builder.AddAttribute(78, "TextAlignment", GridTextAlignment.Left);
        builder.AddAttribute(79, "SearchEnabled", true);
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(81);
        builder.AddAttribute(82, "FieldName", "StatusStr");
        builder.AddAttribute(83, "SearchEnabled", true);
        builder.AddAttribute(84, "Caption", (string)_localizer["CouponMgm_Status"]);
        builder.AddAttribute(85, "Width", "8%");
        builder.AddAttribute(86, "TextAlignment", GridTextAlignment.Left);
        builder.CloseComponent();

        builder.OpenComponent<DxGridDataColumn>(88);
        builder.AddAttribute(89, "FieldName", "CreatedByUserName");
        builder.AddAttribute(90, "Caption", (string)_localizer["CouponMgm_User"]);
        builder.AddAttribute(91, "Width", "15%");
        builder.AddAttribute(92, "SearchEnabled", true);
        builder.CloseComponent();

        // Second column bound to PushId that shows only a "more" icon, with an empty header and no
        // search. Clicking the icon opens the row menu for that push id.
        builder.OpenComponent<DxGridDataColumn>(94);
        builder.AddAttribute(95, "FieldName", "PushId");
        builder.AddAttribute(96, "Width", "50px");
        builder.AddAttribute(97, "MinWidth", 30);
        builder.AddAttribute(98, "TextAlignment", GridTextAlignment.Center);
        builder.AddAttribute(99, "SearchEnabled", false);
        builder.AddAttribute(100, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cellBuilder =>
        {
            // Rows with no PushId value get no icon, so the int cast below only sees a value.
            if (context.Value != null)
            {
                cellBuilder.OpenElement(101, "span");
                cellBuilder.AddAttribute(102, "class", "icon-more-horiz");
                cellBuilder.AddAttribute(103, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async e => await ShowContextMenu(e, (int)context.Value)));
                cellBuilder.CloseElement();
            }
        }));
        builder.AddAttribute(104, "HeaderCaptionTemplate", (RenderFragment<GridColumnHeaderCaptionTemplateContext>)(context => headerBuilder =>
            headerBuilder.AddMarkupContent(105, "<span></span>")));
        builder.CloseComponent();
    }

    /// <summary>
    /// Keeps the grid's EditContext in _editContext before rendering the four form sections,
    /// because the validation boxes and OnTreeClick need that same context. ValidationPopup gets
    /// the form context, the new or edit state, the schedule flag and the two-way _validPopup flag.
    /// </summary>
    private void RenderEditForm(RenderTreeBuilder builder, GridEditFormTemplateContext editFormContext)
    {
        _editContext = editFormContext.EditContext;
        builder.OpenComponent<DxFormLayout>(107);
        builder.AddAttribute(108, "CssClass", "w-100 default-show-content");
        builder.AddAttribute(109, "ChildContent", (RenderFragment)(layoutBuilder =>
        {
            RenderDescriptionItem(layoutBuilder);
            RenderSourceGroup(layoutBuilder);
            RenderTargetGroup(layoutBuilder);
            RenderPushScheduler(layoutBuilder);
        }));
        builder.CloseComponent();

        builder.OpenComponent<ValidationPopup>(266);
        builder.AddAttribute(267, "GridEditFormContext", editFormContext);
        builder.AddAttribute(268, "IsNew", _isNewEntity);
        builder.AddAttribute(269, "IsPushScheduled", (bool?)_editPush.IsScheduled);
        builder.AddAttribute(270, "ValidPopupOpen", _validPopup);
        builder.AddAttribute(271, "ValidPopupOpenChanged", EventCallback.Factory.Create<bool>(this, value => _validPopup = value));
        builder.CloseComponent();
    }

    /// <summary>
    /// Required description field; its rules are the attributes on EditPricePush.DescriptionFE.
    /// </summary>
    private void RenderDescriptionItem(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxFormLayoutItem>(110);
        builder.AddAttribute(111, "ColSpanMd", 12);
        builder.AddAttribute(112, "Caption", "Description");
        builder.AddAttribute(113, "CaptionCssClass", "required-caption");
        builder.AddAttribute(114, "CaptionPosition", CaptionPosition.Vertical);
        builder.AddAttribute(115, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
        {
            itemBuilder.OpenComponent<ValidationMessageBox<string>>(116);
            itemBuilder.AddAttribute(117, "For", (Expression<Func<string>>)(() => _editPush.DescriptionFE));
            itemBuilder.AddAttribute(118, "EditContext", _editContext);
            itemBuilder.AddAttribute(119, "ChildContent", (RenderFragment)(boxBuilder =>
            {
                boxBuilder.OpenComponent<DxTextBox>(120);
                boxBuilder.AddAttribute(121, "ShowValidationIcon", (bool?)true);
                boxBuilder.AddAttribute(122, "Id", "description-input");
                boxBuilder.AddAttribute(123, "Text", _editPush.DescriptionFE);
                boxBuilder.AddAttribute(124, "TextChanged", EventCallback.Factory.Create<string>(this, value => _editPush.DescriptionFE = value));
                boxBuilder.AddAttribute(125, "TextExpression", (Expression<Func<string>>)(() => _editPush.DescriptionFE));
                boxBuilder.CloseComponent();
            }));
            itemBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Source selection runs in a chain: the store combobox loads that store's price groups, the
    /// price group combobox stays disabled until a store is set, and picking a group loads the
    /// category tree. The tree is drawn only once categories exist.
    /// </summary>
    private void RenderSourceGroup(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxFormLayoutGroup>(127);
        builder.AddAttribute(128, "Caption", (string)_localizer["Source"]);
        builder.AddAttribute(129, "ColSpanMd", 6);
        builder.AddAttribute(130, "Id", "flg-source");
        builder.AddAttribute(131, "CssClass", "h-542");
        builder.AddAttribute(132, "ChildContent", (RenderFragment)(groupBuilder =>
        {
            groupBuilder.OpenComponent<DxFormLayoutItem>(133);
            groupBuilder.AddAttribute(134, "Caption", (string)_localizer["PricePush_SelectStore"]);
            groupBuilder.AddAttribute(135, "CaptionCssClass", "required-caption");
            groupBuilder.AddAttribute(136, "CaptionPosition", CaptionPosition.Vertical);
            groupBuilder.AddAttribute(137, "ColSpanMd", 12);
            groupBuilder.AddAttribute(138, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
            {
                itemBuilder.OpenComponent<ValidationMessageBox<StoreDTO>>(139);
                itemBuilder.AddAttribute(140, "For", (Expression<Func<StoreDTO>>)(() => _editPush.Store));
                itemBuilder.AddAttribute(141, "EditContext", _editContext);
                itemBuilder.AddAttribute(142, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<DxComboBox<StoreDTO, StoreDTO>>(143);
                    boxBuilder.AddAttribute(144, "ShowValidationIcon", (bool?)true);
                    boxBuilder.AddAttribute(145, "Data", _allStores.Values);
                    boxBuilder.AddAttribute(146, "FilteringMode", DataGridFilteringMode.Contains);
                    boxBuilder.AddAttribute(147, "ListRenderMode", ListRenderMode.Virtual);
                    boxBuilder.AddAttribute(148, "TextFieldName", "Alias");
                    // SelectedItemChanged reloads the price groups, while ValueChanged below only
                    // stores the chosen store on _editPush.
                    boxBuilder.AddAttribute(149, "SelectedItemChanged", EventCallback.Factory.Create<StoreDTO>(this, async (StoreDTO store) => await SelectedItemChanged(store)));
                    boxBuilder.AddAttribute(150, "Id", "store-combobox");
                    boxBuilder.AddAttribute(151, "Value", _editPush.Store);
                    boxBuilder.AddAttribute(152, "ValueChanged", EventCallback.Factory.Create<StoreDTO>(this, value => _editPush.Store = value));
                    boxBuilder.AddAttribute(153, "ValueExpression", (Expression<Func<StoreDTO>>)(() => _editPush.Store));
                    boxBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            groupBuilder.CloseComponent();

            groupBuilder.OpenComponent<DxFormLayoutItem>(155);
            groupBuilder.AddAttribute(156, "Caption", (string)_localizer["PricePush_SelectPriceGroup"]);
            groupBuilder.AddAttribute(157, "CaptionCssClass", "required-caption");
            groupBuilder.AddAttribute(158, "CaptionPosition", CaptionPosition.Vertical);
            groupBuilder.AddAttribute(159, "ColSpanMd", 12);
            groupBuilder.AddAttribute(160, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
            {
                itemBuilder.OpenComponent<ValidationMessageBox<LocalizedPriceGroup>>(161);
                itemBuilder.AddAttribute(162, "For", (Expression<Func<LocalizedPriceGroup>>)(() => _editPush.priceGroup));
                itemBuilder.AddAttribute(163, "EditContext", _editContext);
                itemBuilder.AddAttribute(164, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<DxComboBox<LocalizedPriceGroup, LocalizedPriceGroup>>(165);
                    boxBuilder.AddAttribute(166, "ShowValidationIcon", (bool?)true);
                    boxBuilder.AddAttribute(167, "Data", _priceGroupDict.Values);
                    boxBuilder.AddAttribute(168, "TextFieldName", "LocalName");
                    boxBuilder.AddAttribute(169, "FilteringMode", DataGridFilteringMode.Contains);
                    boxBuilder.AddAttribute(170, "ListRenderMode", ListRenderMode.Entire);
                    // Price groups depend on the store, so this combobox is locked while
                    // _editPush.Store is null.
                    boxBuilder.AddAttribute(171, "Enabled", _editPush.Store != null);
                    boxBuilder.AddAttribute(172, "SelectedItemChanged", EventCallback.Factory.Create<LocalizedPriceGroup>(this, async (LocalizedPriceGroup grp) => await SelectedItemChanged(grp)));
                    boxBuilder.AddAttribute(173, "Id", "price-group-combobox");
                    boxBuilder.AddAttribute(174, "Value", _editPush.priceGroup);
                    boxBuilder.AddAttribute(175, "ValueChanged", EventCallback.Factory.Create<LocalizedPriceGroup>(this, value => _editPush.priceGroup = value));
                    boxBuilder.AddAttribute(176, "ValueExpression", (Expression<Func<LocalizedPriceGroup>>)(() => _editPush.priceGroup));
                    boxBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();
            }));
            groupBuilder.CloseComponent();

            groupBuilder.OpenComponent<DxFormLayoutItem>(178);
            groupBuilder.AddAttribute(179, "Id", "menuItems");
            groupBuilder.AddAttribute(180, "Caption", (string)_localizer["PricePush_MenuItems"]);
            groupBuilder.AddAttribute(181, "CaptionCssClass", "required-caption");
            groupBuilder.AddAttribute(182, "CaptionPosition", CaptionPosition.Vertical);
            groupBuilder.AddAttribute(183, "ColSpanMd", 12);
            groupBuilder.AddAttribute(184, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
            {
                itemBuilder.OpenComponent<ValidationMessageBox<List<TreeViewNestedItem>>>(185);
                itemBuilder.AddAttribute(186, "For", (Expression<Func<List<TreeViewNestedItem>>>)(() => _editPush.MenuTreeDataItems));
                itemBuilder.AddAttribute(187, "EditContext", _editContext);
                itemBuilder.AddAttribute(188, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenElement(189, "div");
                    boxBuilder.AddAttribute(190, "class", "chi-300-fixed overflow-y-scroll");
                    // Without loaded categories the scroll box stays empty and _itemsTree is not
                    // captured.
                    if (_treeViewMenus != null && _treeViewMenus.Any())
                    {
                        boxBuilder.OpenComponent<MenuItemsList>(191);
                        boxBuilder.AddAttribute(192, "Items", _treeViewMenus);
                        boxBuilder.AddAttribute(193, "SelectedItems", _editPush.MenuTreeDataItems);
                        boxBuilder.AddAttribute(194, "CssClass", "form-control");
                        // Menu tree changes go to OnTreeClick, which revalidates
                        // MenuTreeDataItems.
                        boxBuilder.AddAttribute(195, "SelectedItemsChanged", EventCallback.Factory.Create<List<TreeViewNestedItem>>(this, list => OnTreeClick(list)));
                        // Keyed on _treeItemsKey so a new price group forces a fresh tree
                        // component.
                        boxBuilder.SetKey(_treeItemsKey);
                        boxBuilder.AddComponentReferenceCapture(196, tree => _itemsTree = (MenuItemsList)tree);
                        boxBuilder.CloseComponent();
                    }
                    boxBuilder.CloseElement();
                }));
                itemBuilder.CloseComponent();
            }));
            groupBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Target side: the price group type combobox, the destination hierarchy combobox and a
    /// checkbox tree of that hierarchy's stores. Only the hierarchy and the store selection carry
    /// validation messages.
    /// </summary>
    private void RenderTargetGroup(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxFormLayoutGroup>(198);
        builder.AddAttribute(199, "Caption", (string)_localizer["Target"]);
        builder.AddAttribute(200, "ColSpanMd", 6);
        builder.AddAttribute(201, "Id", "flg-destination");
        builder.AddAttribute(202, "CssClass", "h-542");
        builder.AddAttribute(203, "ChildContent", (RenderFragment)(groupBuilder =>
        {
            groupBuilder.OpenComponent<DxFormLayoutItem>(204);
            groupBuilder.AddAttribute(205, "Caption", (string)_localizer["PricePush_TargetPriceGroupType"]);
            groupBuilder.AddAttribute(206, "CaptionCssClass", "required-caption");
            groupBuilder.AddAttribute(207, "CaptionPosition", CaptionPosition.Vertical);
            groupBuilder.AddAttribute(208, "ColSpanMd", 12);
            groupBuilder.AddAttribute(209, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
            {
                itemBuilder.OpenComponent<DxComboBox<KeyValuePair<PriceGroupTypeEnum, string>, KeyValuePair<PriceGroupTypeEnum, string>>>(210);
                itemBuilder.AddAttribute(211, "Data", _priceGroupTypes);
                itemBuilder.AddAttribute(212, "TextFieldName", "Value");
                itemBuilder.AddAttribute(213, "FilteringMode", DataGridFilteringMode.Contains);
                itemBuilder.AddAttribute(214, "ListRenderMode", ListRenderMode.Entire);
                itemBuilder.AddAttribute(215, "Value", _menuTypeObj);
                itemBuilder.AddAttribute(216, "ValueChanged", EventCallback.Factory.Create<KeyValuePair<PriceGroupTypeEnum, string>>(this, value => _menuTypeObj = value));
                itemBuilder.AddAttribute(217, "ValueExpression", (Expression<Func<KeyValuePair<PriceGroupTypeEnum, string>>>)(() => _menuTypeObj));
                itemBuilder.CloseComponent();
            }));
            groupBuilder.CloseComponent();

            groupBuilder.OpenComponent<DxFormLayoutItem>(219);
            groupBuilder.AddAttribute(220, "Caption", (string)_localizer["PricePush_PushTo"]);
            groupBuilder.AddAttribute(221, "CaptionCssClass", "required-caption");
            groupBuilder.AddAttribute(222, "CaptionPosition", CaptionPosition.Vertical);
            groupBuilder.AddAttribute(223, "ColSpanXl", 12);
            groupBuilder.AddAttribute(224, "ColSpanLg", 12);
            groupBuilder.AddAttribute(225, "ChildContent", (RenderFragment<object>)(context => itemBuilder =>
            {
                itemBuilder.OpenComponent<ValidationMessageBox<StoreHierarchyDTO>>(226);
                itemBuilder.AddAttribute(227, "For", (Expression<Func<StoreHierarchyDTO>>)(() => _editPush.StoreHierarchy));
                itemBuilder.AddAttribute(228, "EditContext", _editContext);
                itemBuilder.AddAttribute(229, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenComponent<DxComboBox<StoreHierarchyDTO, StoreHierarchyDTO>>(230);
                    boxBuilder.AddAttribute(231, "Data", _storeHierarchies);
                    boxBuilder.AddAttribute(232, "ShowValidationIcon", (bool?)true);
                    boxBuilder.AddAttribute(233, "FilteringMode", DataGridFilteringMode.Contains);
                    boxBuilder.AddAttribute(234, "ListRenderMode", ListRenderMode.Entire);
                    boxBuilder.AddAttribute(235, "TextFieldName", "Name");
                    boxBuilder.AddAttribute(236, "Value", _editPush.StoreHierarchy);
                    boxBuilder.AddAttribute(237, "ValueExpression", (Expression<Func<StoreHierarchyDTO>>)(() => _editPush.StoreHierarchy));
                    // Changing the hierarchy goes through SelectedItemChanged(StoreHierarchyDTO),
                    // which also clears the stores and the schedule chosen so far.
                    boxBuilder.AddAttribute(238, "ValueChanged", EventCallback.Factory.Create<StoreHierarchyDTO>(this, (StoreHierarchyDTO hier) => SelectedItemChanged(hier)));
                    boxBuilder.AddAttribute(239, "CssClass", "mb-1");
                    boxBuilder.AddAttribute(240, "Id", "store-hier-combobox");
                    boxBuilder.CloseComponent();
                }));
                itemBuilder.CloseComponent();

                itemBuilder.OpenComponent<ValidationMessageBox<List<TreeDataItem>>>(242);
                itemBuilder.AddAttribute(243, "For", (Expression<Func<List<TreeDataItem>>>)(() => _editPush.StoreTreeDataItems));
                itemBuilder.AddAttribute(244, "EditContext", _editContext);
                itemBuilder.AddAttribute(245, "ChildContent", (RenderFragment)(boxBuilder =>
                {
                    boxBuilder.OpenElement(246, "div");
                    boxBuilder.AddAttribute(247, "class", "menu-items-list pt-2");
                    // The checkbox tree receives the selected store list as a cascading value
                    // instead of a parameter.
                    boxBuilder.OpenComponent<CascadingValue<List<TreeDataItem>>>(248);
                    boxBuilder.AddAttribute(249, "Value", _editPush.StoreTreeDataItems);
                    boxBuilder.AddAttribute(250, "ChildContent", (RenderFragment)(treeBuilder =>
                    {
                        treeBuilder.OpenComponent<StoreHierarchyWCheckbox>(251);
                        treeBuilder.AddAttribute(252, "StoreHierarchy", _editPush.StoreHierarchy);
                        treeBuilder.AddAttribute(253, "PreserveSelected", true);
                        // Store tree changes go to OnTreeClick, which calls the scheduler first
                        // and then revalidates StoreTreeDataItems.
                        treeBuilder.AddAttribute(254, "SelectedItemsChanged", EventCallback.Factory.Create<List<TreeDataItem>>(this, list => OnTreeClick(list)));
                        treeBuilder.CloseComponent();
                    }));
                    boxBuilder.CloseComponent();
                    boxBuilder.CloseElement();
                }));
                itemBuilder.CloseComponent();
            }));
            groupBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The scheduler gets all stores, the stores selected in the target tree and the timezones.
    /// ScheduledDate and IsScheduled are bound both ways to _editPush, and the reference is kept
    /// for ChangeOffset calls.
    /// </summary>
    private void RenderPushScheduler(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PushScheduler>(256);
        builder.AddAttribute(257, "AllStores", _allStores);
        builder.AddAttribute(258, "SelectedStores", _editPush.StoreTreeDataItems);
        builder.AddAttribute(259, "Timezones", _timezones);
        builder.AddAttribute(260, "ScheduledDate", _editPush.ScheduledDate);
        builder.AddAttribute(261, "ScheduledDateChanged", EventCallback.Factory.Create<DateTime?>(this, value => _editPush.ScheduledDate = value));
        builder.AddAttribute(262, "IsScheduled", _editPush.IsScheduled);
        builder.AddAttribute(263, "IsScheduledChanged", EventCallback.Factory.Create<bool>(this, value => _editPush.IsScheduled = value));
        builder.AddComponentReferenceCapture(264, scheduler => PushSchedulerRef = (PushScheduler)scheduler);
        builder.CloseComponent();
    }

    /// <summary>
    /// Each item's Name is the action id that CtxtMIClick looks up; the text and icon come from the
    /// entries BuildContextMenu added.
    /// </summary>
    private void RenderContextMenu(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DxContextMenu>(273);
        builder.AddAttribute(274, "ItemClick", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, CtxtMIClick));
        builder.AddAttribute(275, "Id", "price-push-ctxt-menu");
        builder.AddAttribute(276, "Items", (RenderFragment)(itemsBuilder =>
        {
            foreach (DxContextMenuItem item in _contextMenuItems)
            {
                itemsBuilder.OpenComponent<DxContextMenuItem>(277);
                itemsBuilder.AddAttribute(278, "Name", item.Name);
                itemsBuilder.AddAttribute(279, "Text", item.Text);
                itemsBuilder.AddAttribute(280, "IconCssClass", item.IconCssClass);
                itemsBuilder.CloseComponent();
            }
        }));
        builder.AddComponentReferenceCapture(281, menu => _contextMenu = (DxContextMenu)menu);
        builder.CloseComponent();
    }

    #endregion

    /// <summary>
    /// Loads the brand's pushes, converts them for the current culture and builds the price group
    /// type list. AppState.InProgress is reset in finally even when the load fails; on an
    /// ApiException the handler reports it and _pushes stays null.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            AppState.InProgress = true;
            _allPushes = (await _pushRepo.GetPricePushesByBrandIdAsync(AppState.User.Brand.BrandId))
                .Select(x => ConsoleModelConvertor.PricePushFromDTO(x, AppState.Culture)).ToList();
            _pushes = new ObservableCollection<PricePushFE>(_allPushes);
            // Each enum value's description is used as a resource key, so the combobox shows the
            // localized text for that key.
            _priceGroupTypes = Enum.GetValues(typeof(PriceGroupTypeEnum))
                     .Cast<PriceGroupTypeEnum>()
                     .Select(x => new KeyValuePair<PriceGroupTypeEnum, string>(x, _localizer[x.GetDescription()]))
                     .ToDictionary(x => x.Key, x => x.Value);
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        if (firstRender)
        {
            // JS interop is available only after rendering, so this UIHelper call runs once, after
            // the first render.
            await UIHelper.ValidationAnimation(JSRuntime, "createPushPushId", 0, 0, false);
        }
    }

    #region Helper methods

    /// <summary>
    /// Stores the chosen target hierarchy. A non-null choice, once hierarchies are loaded, also
    /// empties the selected stores and turns scheduling off with no date, since those selections
    /// belonged to the previous hierarchy. Choosing null keeps the earlier store selection.
    /// </summary>
    private void SelectedItemChanged(StoreHierarchyDTO hier)
    {
        _editPush.StoreHierarchy = hier;
        if (hier is not null && _storeHierarchies is not null)
        {
            _editPush.StoreTreeDataItems = new();
            _editPush.IsScheduled = false;
            _editPush.ScheduledDate = null;
        }
        StateHasChanged();
    }

    /// <summary>
    /// Fetches the price groups of one store and keys them by PriceGroupId. Only the id, the
    /// localized name and IsDefault are copied into each LocalizedPriceGroup; for example, groups 3
    /// and 7 give keys 3 and 7. Duplicate ids make ToDictionary throw ArgumentException, which is
    /// not caught here.
    /// </summary>
    private async Task<Dictionary<int, LocalizedPriceGroup>> LocalizePriceGroupAsync(string storeKey)
    {
        try
        {
            AppState.InProgress = true;
            return (await _pushRepo.GetPriceGroupsByStoreKeyAsync(AppState.User.Brand.BrandId, storeKey)).ToList()
                  .Select(x => new LocalizedPriceGroup { PriceGroupId = x.PriceGroupId, LocalName = Shared.Localizer.Localize(x.Names, AppState.Culture), IsDefault = x.IsDefault })
                  .Select(x => new KeyValuePair<int, LocalizedPriceGroup>(x.PriceGroupId, x))
                  .ToDictionary(x => x.Key, x => x.Value);
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            AppState.InProgress = false;
        }
        // Reached only after an ApiException has been handled, so callers get an empty dictionary
        // instead of an exception.
        return new();
    }

    /// <summary>
    /// A null store is ignored and the earlier groups remain. A real store reloads the price groups
    /// and clears the chosen group, the chosen menu items and the category tree, since all of those
    /// came from the previous store.
    /// </summary>
    private async Task SelectedItemChanged(Lib_Common.Shared.Dto.StoreDTO store)
    {
        if (store is not null)
        {
            _priceGroupDict = await LocalizePriceGroupAsync(store.StoreKey);
            _editPush.priceGroup = null!;
            _editPush.MenuTreeDataItems = new();
            _treeViewMenus = new();
            StateHasChanged();
        }
    }

    /// <summary>
    /// Loads the categories priced in the chosen group as a two-level tree sorted by name at both
    /// levels, with missing item lists turned into empty ones. A new tree key and an emptied
    /// MenuTreeDataItems mean no earlier choice survives the change of group.
    /// </summary>
    private async Task SelectedItemChanged(LocalizedPriceGroup grp)
    {
        if (grp is null)
            return;
        try
        {
            AppState.InProgress = true;
            // Category ids are negated before becoming strings, so category 12 becomes "-12" while
            // item 12 stays "12"; with positive source ids, a category node never shares an id
            // with an item node.
            _treeViewMenus = (await _itemRepo.GetItemCategoriesAsync(AppState.User.Brand.BrandId, grp.PriceGroupId)).
                Select(x => new TreeViewNestedItem()
                {
                    Id = (-1 * x.ItemCategoryId).ToString(),
                    Name = Shared.Localizer.Localize(x.Names, AppState.Culture),
                    Items = x.Items == null ? new() : x.Items.Select(y => new TreeViewNestedItem()
                    {
                        Id = y.ItemId.ToString(),
                        Name = Shared.Localizer.Localize(y.Names, AppState.Culture),
                    }).OrderBy(c => c.Name).ToList()
                }).OrderBy(x => x.Name).ToList();
            _treeItemsKey = Guid.NewGuid();
            _editPush.MenuTreeDataItems = new();
            StateHasChanged();
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }
    #endregion

    #region Push Context menu

    /// <summary>
    /// Handler for the Update action; it ignores act and loads the push already copied into
    /// _editPush by ShowContextMenu. After the form opens, it calls the page's adjustModalFocus
    /// script. It returns null to match the handler signature.
    /// </summary>
    private async Task<object?> EditPushAsync(PushStatusAction act)
    {
        await EditPush(_editPush);
        await JSRuntime.InvokeVoidAsync("adjustModalFocus", "FocusMeInstead");
        return null;
    }

    /// <summary>
    /// Asks for confirmation and returns at once; the Undo action runs only when Yes is clicked. No
    /// is the primary button and does nothing.
    /// </summary>
    private async Task<object?> PushUndo(PushStatusAction act)
    {
        AppState.MainLayout.MessageBox(
            "Confirmation",
            _localizer["UndoMenuPricePush"],
            new List<MessageBoxButtonArgs>()
            {
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, async () =>
                        await PushActionExecuteAsync(act)),
                },
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty,
                }
            });
        return null;
    }

    /// <summary>
    /// Same confirm-then-run flow as PushUndo, with the abort message.
    /// </summary>
    private async Task<object?> PushAbort(PushStatusAction act)
    {
        AppState.MainLayout.MessageBox(
            "Confirmation",
            _localizer["AbortMenuPricePush"],
            new List<MessageBoxButtonArgs>()
            {
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, async () =>
                        await PushActionExecuteAsync(act)),
                },
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty,
                }
            });
        return null;
    }

    /// <summary>
    /// Same confirm-then-run flow, with the delete message; PushActionExecuteAsync removes the row
    /// when the delete returns no push.
    /// </summary>
    private async Task<object?> PushDelete(PushStatusAction act)
    {
        AppState.MainLayout.MessageBox(
            "Confirmation",
            $"{_localizer["DeleteMenuPricePush"]}",
            new List<MessageBoxButtonArgs>()
            {
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, async () =>
                        await PushActionExecuteAsync(act)),
                },
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty,
                }
            });
        return null;
    }

    /// <summary>
    /// Shows the success toast before the repository call: the third-party text when the type is
    /// ThirdParty, otherwise the default-menu text. A new push with a date is sent as Schedule and
    /// one without as Approve, while an existing push is sent as Update. An ApiException sets
    /// e.Cancel so the grid does not count the save as done.
    /// </summary>
    private async Task ExecuteActionAsync(GridEditModelSavingEventArgs e, PushTypedDTO<PricePushMeta, PricePushInfo> savedEntity)
    {
        var msgToSend = savedEntity.Data.Object.PriceGroupType == PriceGroupTypeEnum.ThirdParty? 
            _localizer["PricePushMsg_3rdPartyUpdated"] : _localizer["PricePushMsg_DefaultMenuUpdated"];
        await _appService.MainLayout.ShowToastAsync(new MainLayout.MainLayout.ToastModel()
        { Type = "success", Message = msgToSend });
        try
        {
            if (e.IsNew)
            {
                await ExecuteAction(savedEntity.ScheduledDate.HasValue ? PushAction.Schedule : PushAction.Approve, savedEntity);
            }
            else
            {
                await ExecuteAction(PushAction.Update, savedEntity);
            }
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
            e.Cancel = true;
        }
    }

    /// <summary>
    /// Posts the action and merges the returned push into the grid; a null result leaves the grid
    /// unchanged. New pushes are appended, and existing ones replace the row with the same PushId.
    /// If no row matches, FindIndex returns -1 and the indexer throws.
    /// </summary>
    private async Task ExecuteAction(PushAction action, PushTypedDTO<PricePushMeta, PricePushInfo> savedEntity)
    {
        var result = await _pushRepo.ExecuteActionAsync(new PushActionPost<PricePushMeta, PricePushInfo>
        {
            Action = action,
            Push = savedEntity
        });
        if (result is null)
            return;
        var converted = ConsoleModelConvertor.PricePushFromDTO(result, AppState.Culture);
        if (_isNewEntity)
        {
            _pushes.Add(converted);
        }
        else
        {
            var index = _pushes.ToList().FindIndex(x => x.PushId == converted.PushId);
            _pushes[index] = converted;
        }
    }

    /// <summary>
    /// Runs a row action on _editPush. A returned push replaces its old row, taken out and added
    /// again at the end of the collection. A null result from Delete removes the row. First throws
    /// when no row matches. API errors are reported and give null; other exceptions propagate after
    /// InProgress is reset.
    /// </summary>
    private async Task<object?> PushActionExecuteAsync(PushStatusAction act)
    {
        try
        {
            AppState.InProgress = true;
            var result = await _pushRepo.ExecuteActionAsync(new PushActionPost<PricePushMeta, PricePushInfo>
            {
                Action = act.Action,
                Push = _editPush
            });
            if (result is not null)
            {
                var oldRow = _pushes.First(x => x.PushId == result.PushId);
                _pushes.Remove(oldRow);

                _pushes.Add(ConsoleModelConvertor.PricePushFromDTO(result, AppState.Culture));
            }
            else if (act.Action == PushAction.Delete)
            {
                var oldRow = _pushes.First(x => x.PushId == _editPush.PushId);
                _pushes.Remove(oldRow);
            }
            return result;
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
            return null;
        }
        catch
        {
            throw;
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    #endregion

    #region Grid events and methods

    /// <summary>
    /// Builds the row menu only for pushes whose type resolves to PricePushMeta; any other type
    /// leaves the menu empty. Each handler is registered through static members of
    /// PushMetadataAbstract&lt;PricePushInfo&gt;, under its action's description string, and given
    /// _editPush as context. Then GetAvailableActions(_editPush) decides which entries appear.
    /// </summary>
    private void BuildContextMenu(PushDTO push)
    {
        _contextMenuItems.Clear();
        if (PushTypeResolver.GetPushType(push.PushType) == typeof(PricePushMeta))
        {
            Dictionary<string, OnPushActionExecute?> pushActionHandler = new()
            {
                { PushAction.Update.GetDescription(), EditPushAsync },
                { PushAction.Undo.GetDescription(), PushUndo },
                { PushAction.Abort.GetDescription(), PushAbort },
                { PushAction.Delete.GetDescription(), PushDelete }
            };

            foreach (var actionHandler in pushActionHandler)
            {
                PushMetadataAbstract<PricePushInfo>.SetActionHandler(actionHandler.Key, actionHandler.Value);
                var action = PushMetadataAbstract<PricePushInfo>.GetActionById(actionHandler.Key);
                // Actions are given the copy in _editPush, so ShowContextMenu has to set it before
                // this runs.
                action?.SetContext(_editPush);
            }

            var actions = PushMetadataAbstract<PricePushInfo>.GetAvailableActions(_editPush);
            foreach (PushStatusAction action in actions)
            {
                // Name holds the action id for CtxtMIClick; the same id also serves as the
                // localizer key for the text.
                _contextMenuItems.Add(new DxContextMenuItem()
                {
                    Name = action.ActionId,
                    Text = _localizer[action.ActionId],
                    IconCssClass = "menu-icon"
                });
            }
        }
    }

    /// <summary>
    /// Finds the clicked row and copies it into a new EditPricePush; First throws if the id is not
    /// in _pushes. Data is deep-cloned through JSON, so changes in the form do not alter the grid
    /// row until a save returns. The menu opens only when there is at least one action and the menu
    /// component has been captured.
    /// </summary>
    private async Task ShowContextMenu(MouseEventArgs e, int id)
    {
        _contextMenuPush = _pushes.First(x => x.PushId == id);
        _editPush = new PricePushes.EditPricePush(this)
        {
            BrandId = _contextMenuPush.BrandId,
            CreatedBy = _contextMenuPush.CreatedBy,
            CreatedDate = _contextMenuPush.CreatedDate,
            DescriptionFE = _contextMenuPush.Description,
            DestinationHierarchyId = _contextMenuPush.DestinationHierarchyId,
            DestinationStoresList = _contextMenuPush.DestinationStoresList,
            ExecutedDate = _contextMenuPush.ExecutedDate,
            ExecutionError = _contextMenuPush.ExecutionError,
            IsScheduled = _contextMenuPush.ScheduledDate.HasValue,
            ScheduledDate = _contextMenuPush.ScheduledDate,
            Status = _contextMenuPush.Status,
            Data = _contextMenuPush.Data is not null ? DeepCopy.CloneJson(_contextMenuPush.Data) : _contextMenuPush.Data,
            PushId = _contextMenuPush.PushId,
            PushType = _contextMenuPush.PushType,
        };
        BuildContextMenu(_editPush);
        if (_contextMenuItems.Any() && _contextMenu is not null)
        {
            await _contextMenu.ShowAsync(e);
        }
    }


    /// <summary>
    /// Fills _editPush with everything the edit form needs, then opens the grid popup. It reloads
    /// stores and hierarchies, restores the source store, price group, menu items and type, and
    /// rebuilds the destination store tree. A push no longer in _pushes ends the call early.
    /// </summary>
    private async Task EditPush(EditPricePush push)
    {
        try
        {
            AppState.InProgress = true;
            PricePushFE psh = _pushes.FirstOrDefault(x => x.PushId == push.PushId);
            if (psh is null) return;

            List<StoreDTO> stores = await _storeRepo.GetStoresByBrandAsync(AppState.User.Brand.BrandId);
            _allStores = stores.Select(x => new KeyValuePair<string, StoreDTO>(x.StoreKey, x)).ToDictionary(y => y.Key, y => y.Value);
            _editPush.Store = await _storeRepo.GetStoreByKeyAsync(psh.Data.Object.StoreKey);
            List<StoreHierarchyDTO> _storeHieirarchies = await _storeHierRepo.GetStoreHierarchiesAsync();
            _storeHierarchies = _storeHieirarchies.Where(x => !x.AllowDuplicates).OrderBy(x => x.Name).ToList();

            if (_editPush.Store is not null)
            {
                _priceGroupDict = await LocalizePriceGroupAsync(_editPush.Store.StoreKey);
                // First throws InvalidOperationException if the saved price group is no longer
                // among the store's groups; only ApiException is caught below.
                _editPush.priceGroup = _priceGroupDict.Values.Where(x => x.PriceGroupId == psh.Data.Object.PriceGroupId).First();
                // Loading the categories also clears MenuTreeDataItems and changes the tree key,
                // so saved items are selected again afterwards.
                await SelectedItemChanged(_editPush.priceGroup);
                _editPush.PriceGroupType = psh.Data.Object.PriceGroupType;
                _menuTypeObj = new KeyValuePair<PriceGroupTypeEnum, string>(_editPush.PriceGroupType, _localizer[_editPush.PriceGroupType.DisplayName()]);
                if (_treeViewMenus is not null && _treeViewMenus.Any() && _editPush.Data.Object.Items.Any())
                {
                    // Saved item ids become strings to match node ids; saved Items [5, 9] select
                    // every item node whose Id is "5" or "9". Only child nodes are checked, so the
                    // negative category ids never match.
                    var savedItemIds = _editPush.Data.Object.Items.Select(x => x.ToString()).ToList().ToHashSet();
                    _editPush.MenuTreeDataItems.Clear();
                    _treeViewMenus.ForEach(x =>
                    {
                        x.Items.ForEach(y =>
                        {
                            if (savedItemIds.Contains(y.Id))
                            {
                                _editPush.MenuTreeDataItems.Add(y);
                            }
                        });
                    });
                }
            }

            // Stays this empty instance when no hierarchy list is loaded or no hierarchy matches
            // the saved destination id.
            StoreHierarchyDTO compareHier = new();
            
            // select hierarchy and assign selected hierarchy
            if (_storeHierarchies is not null && _storeHierarchies.Any())
            {
                // StoreHierarchyId is a string, so the saved integer id is turned into text to
                // compare, for example 42 becomes "42".
                _editPush.StoreHierarchy = _storeHierarchies.FirstOrDefault(x => x.StoreHierarchyId == _editPush.DestinationHierarchyId.ToString());
                if (_editPush.StoreHierarchy is not null)
                {
                    compareHier = _storeHierarchies.Where(x => x.StoreHierarchyId == _editPush.StoreHierarchy.StoreHierarchyId).FirstOrDefault();
                }
            }

            // load tree with right selections members
            if (compareHier is not null && compareHier.HierarchyFolders is not null)
            {
                List <TreeDataItem> treeDataItems = new();
                // A store is added once for each folder that holds it, with that folder as parent.
                // CreatePushTypedDto later reduces these to distinct store keys.
                foreach (string storeKey in _editPush.DestinationStoresList)
                {
                    foreach (StoreHierarchyFolderDTO folder in compareHier.HierarchyFolders)
                    {
                        var store = folder.Stores.FirstOrDefault(z => z.StoreKey == storeKey);
                        if(store is not null)
                            treeDataItems.Add(new TreeDataItem
                            {
                                Id = storeKey,
                                Name = store.Name,
                                ObjectType = ObjectType.Store,
                                ParentId = folder.StoreHierarchyFolderId
                            });
                    }

                }
                _editPush.StoreTreeDataItems = treeDataItems;
            }

            // The edit form opens with scheduling on only when the stored push has a scheduled date.
            _editPush.IsScheduled = _editPush.ScheduledDate.HasValue;
            // Opening the popup for an existing item makes the grid call Grid_CustomizeEditModel
            // with IsNew false, which hands this same _editPush to the form.
            await _grid.StartEditDataItemAsync(_editPush);
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    
    /// <summary>
    /// The clicked item's Name is the action id registered in BuildContextMenu; an unknown id does
    /// nothing. The handler result is cast to Task&lt;object?&gt;, which matches the four handlers
    /// registered there.
    /// </summary>
    private async Task CtxtMIClick(ContextMenuItemClickEventArgs args)
    {
        PushStatusAction action = PushMetadataAbstract<PricePushInfo>.GetActionById(args.ItemInfo.Name);
        if (action is not null)
        {
            await (Task<object?>)action.ExecuteActionHandler();
        }
    }

    /// <summary>
    /// Runs before the popup opens. Stores, hierarchies and timezones are loaded only while still
    /// empty. A new row gets a blank EditPricePush with type DefaultMenu, while an edit keeps the
    /// _editPush filled by EditPush and refreshes the scheduler. If an ApiException occurs,
    /// EditModel is not assigned.
    /// </summary>
    private async Task Grid_CustomizeEditModel(GridCustomizeEditModelEventArgs e)
    {
        try
        {
            AppState.InProgress = true;
            _isNewEntity = e.IsNew;
            if (_allStores is null || _allStores.Count == 0)
            {
                List<StoreDTO> stores = await _storeRepo.GetStoresByBrandAsync(AppState.User.Brand.BrandId);
                _allStores = stores.Select(x => new KeyValuePair<string, StoreDTO>(x.StoreKey, x)).ToDictionary(y => y.Key, y => y.Value);
            }
            if (_storeHierarchies is null || _storeHierarchies.Count == 0 )
            {
                List<StoreHierarchyDTO> _storeHieirarchies = await _storeHierRepo.GetStoreHierarchiesAsync();
                _storeHierarchies = _storeHieirarchies.Where(x => !x.AllowDuplicates).ToList();
            }
            if (_timezones is null || _timezones.Count == 0)
            {
                _timezones = await _geoRepo.GetTimezonesAsync();
            }
            if (_isNewEntity)
            {
                _editPush = new PricePushes.EditPricePush(this);
                // Data, Object and PriceGroup are created here so that CreatePushTypedDto can
                // write into Data.Object without null checks.
                _editPush.Data = new PricePushMeta();
                _editPush.Data.Object = new PricePushInfo();
                _editPush.Data.Object.PriceGroup = new PriceGroupDTO();
                _treeViewMenus = new();
                if (_editPush.IsScheduled)
                {
                    _editPush.IsScheduled = false;
                }
                _editPush.PriceGroupType= PriceGroupTypeEnum.DefaultMenu;
                _menuTypeObj = new KeyValuePair<PriceGroupTypeEnum, string>(_editPush.PriceGroupType, _localizer[_editPush.PriceGroupType.DisplayName()]);
            }
            else
            {
                if (PushSchedulerRef is not null)
                {
                    // PushSchedulerRef is set only after the form has rendered once, so the first
                    // edit may skip this call.
                    PushSchedulerRef.ChangeOffset(_editPush.IsScheduled);
                }
            }
            e.EditModel = _editPush;
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    /// <summary>
    /// Converts the form model into the push DTO and sends it. ApiExceptions cancel the save; other
    /// exceptions, such as an unknown price group id in CreatePushTypedDto, propagate after
    /// InProgress is reset.
    /// </summary>
    private async Task Grid_EditModelSavingAsync(GridEditModelSavingEventArgs e)
    {
        try
        {
            AppState.InProgress = true;
            var modelEntity = (EditPricePush)e.EditModel;
            var savedEntity = CreatePushTypedDto(modelEntity);
            await ExecuteActionAsync(e, savedEntity);

        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
            e.Cancel = true;
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    /// <summary>
    /// Builds the DTO sent to the repository. The brand id must parse as a Guid, CreatedDate is
    /// local time, and ScheduledDate is sent only while IsScheduled is true. The hierarchy id falls
    /// back to 0 when missing or not numeric, so "42" becomes 42 and null becomes 0.
    /// </summary>
    private PushTypedDTO<PricePushMeta, PricePushInfo> CreatePushTypedDto(PricePushes.EditPricePush modelEntity)
    {
        PushTypedDTO<PricePushMeta, PricePushInfo> savedEntity
            = new PushTypedDTO<PricePushMeta, PricePushInfo>()
            {
                Data = modelEntity.Data,
                Description = modelEntity.DescriptionFE,
                BrandId = Guid.Parse(AppState.User.Brand.BrandId),
                PushType = PushType.PricePush,
                CreatedByUserName = AppState.User.UserName,
                CreatedBy = AppState.User.Id ?? "",
                CreatedDate = DateTime.Now,
                DestinationHierarchyId = int.TryParse(modelEntity.StoreHierarchy?.StoreHierarchyId, out int id) ? id : 0,
                DestinationStoresList = modelEntity.StoreTreeDataItems.Where(x => x.ObjectType == ObjectType.Store).DistinctBy(x => x.Id).Select(x => x.Id).ToList(),
                Status = modelEntity.Status,
                ScheduledDate = modelEntity.IsScheduled ? modelEntity.ScheduledDate : null,
                PushId = modelEntity.PushId,
            };
        // Item ids are taken from the MenuItemsList component, not from MenuTreeDataItems, and
        // each one is parsed with int.Parse, which throws on any id that is not a number.
        savedEntity.Data.Object.Items = _itemsTree.GetSelectedItems().Select(x => int.Parse(x.Id)).ToArray();
        // An unset store gives an empty StoreKey instead of null.
        savedEntity.Data.Object.StoreKey = (_editPush.Store?.StoreKey ?? string.Empty);
        savedEntity.Data.Object.PriceGroupId = _editPush.priceGroup.PriceGroupId;
        // The price group must still be in _priceGroupDict, which holds the groups of the
        // currently selected store. A missing id throws KeyNotFoundException.
        savedEntity.Data.Object.PriceGroup = _priceGroupDict[_editPush.priceGroup.PriceGroupId];
        // The target type comes from the type combobox, so a choice made there is saved even
        // though _editPush.PriceGroupType is not updated.
        savedEntity.Data.Object.PriceGroupType = _menuTypeObj.Key;
        return savedEntity;
    }

    #endregion

    #region Tree view
    /// <summary>
    /// Called from both trees and tells them apart by T. For the store tree, it calls
    /// PushSchedulerRef.ChangeOffset with the current IsScheduled flag and then revalidates
    /// StoreTreeDataItems. For the menu tree it revalidates MenuTreeDataItems. Both checks read the
    /// selections from _editPush, not from the list argument.
    /// </summary>
    private void OnTreeClick<T>(List<T> list)
    {
        if (typeof(T) == typeof(TreeDataItem))
        {
            PushSchedulerRef.ChangeOffset(_editPush.IsScheduled);
            ValidatorHelper.ValidateSingleProperty<PricePushes.EditPricePush>(_editContext, _editPush, push => push.StoreTreeDataItems);
        }
        else
        {
            ValidatorHelper.ValidateSingleProperty(_editContext, _editPush, push => push.MenuTreeDataItems);
        }
    }

    #endregion

    private void Grid_CustomizeElement(GridCustomizeElementEventArgs e)
    {
        // Data rows whose StatusStr is exactly "Failed" get the red highlight class defined in
        // PageStyle; the comparison is case-sensitive.
        if ((e.ElementType == GridElementType.DataRow) && Equals(e.Grid.GetRowValue(e.VisibleIndex, "StatusStr"), "Failed"))
        {
            e.CssClass = "highlighted-item-fail";
        }
    }

    /// <summary>
    /// Display form of a price group; the price group combobox shows LocalName through its
    /// TextFieldName.
    /// </summary>
    public class LocalizedPriceGroup : PriceGroupDTO
    {
        public string LocalName { get; set; } = default!;
    }

    public class LocalizedMenuCategory : ItemCategoryDTO
    {
        public string LocalName { get; set; } = default!;
    }

    public class LocalizedMenuItem : Lib_Common.Shared.Model.Item.Item
    {
        public string LocalName { get; set; } = default!;
    }

    #region Pushes

    public class StoreTreeDataItem : TreeDataItem
    {
        public List<StoreTreeDataItem> Items { get; set; } = default!;
    }

    /// <summary>
    /// Grid edit model that adds form-only fields to PricePushFE, each with DataAnnotations rules
    /// whose messages come from the resource file. Through IEditModel it returns this page as host,
    /// and IsValidationNeeded returns true for every member.
    /// </summary>
    public class EditPricePush : PricePushFE, //Add EditForm Validation support
        IEditModel //Add EditForm MessageBox support for changed EditContext
    {
        /// <summary>
        /// Newtonsoft serialization skips this back-reference to the page.
        /// </summary>
        [JsonIgnore]
        public LocalizedComponent Component { get; }

        public EditPricePush(PricePushes component)
        {
            Component = component;
        }

        /// <summary>
        /// The source store is required; the store combobox binds to it and shows this message.
        /// </summary>
        [Required(
        ErrorMessageResourceName = "ValidatorMsg_SelectStore",
        ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource)
    )]
        public StoreDTO Store { get; set; } = default!;
        [Required(
        ErrorMessageResourceName = "ValidatorMsg_SelectPriceGroup",
        ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource)
        )]
        public LocalizedPriceGroup priceGroup { get; set; } = default!;
        [Required(
            ErrorMessageResourceName = "ValidatorMsg_SelectStoreHierarchy",
            ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource)
        )]
        public StoreHierarchyDTO StoreHierarchy { get; set; } = default!;
        /// <summary>
        /// Checked by EnsureMinimumElements with 1; OnTreeClick revalidates this list after each
        /// menu tree change.
        /// </summary>
        [ValidatorHelper.EnsureMinimumElements(1,
            ErrorMessageResourceName = "ValidatorMsg_SelectMenuItem",
            ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource))]
        public List<TreeViewNestedItem> MenuTreeDataItems { get; set; } = default!;
        /// <summary>
        /// Same rule for the target stores, revalidated after each store tree change.
        /// </summary>
        [ValidatorHelper.EnsureMinimumElements(1,
            ErrorMessageResourceName = "ValidatorMsg_SelectStoreFromHierarchy",
            ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource))]
        public List<TreeDataItem> StoreTreeDataItems { get; set; } = default!;
        public LocalizedComponent GetHostComponent()
        {
            return Component;
        }

        public bool IsValidationNeeded(string memberName)
        {
            return true;
        }

        /// <summary>
        /// Bound to PushScheduler. CreatePushTypedDto sends ScheduledDate only while this is true,
        /// and for new pushes it decides between Schedule and Approve.
        /// </summary>
        public bool IsScheduled { get; set; } = default!;

        /// <summary>
        /// Required rejects null, empty and whitespace-only text. The pattern allows 1 to 60
        /// characters with no line break, so 61 characters fail. The property hides the base
        /// DescriptionFE; ShowContextMenu fills it from Description, and CreatePushTypedDto sends
        /// it as Description.
        /// </summary>
        [Required(
            ErrorMessageResourceName = "ValidatorMsg_EnterDescription",
            ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource)
        )]
        [RegularExpression(
            "^.{1,60}$",
            ErrorMessageResourceName = "ValidatorMsg_EnterLessThan60Chars",
            ErrorMessageResourceType = typeof(Shared.ResourceFiles.Resource)
         )]
        public new string DescriptionFE { get; set; } = default!;

        // page specific modifications from derived editPricePushFE
        public new PriceGroupTypeEnum PriceGroupType { get; set; }

    }

    #endregion
}
