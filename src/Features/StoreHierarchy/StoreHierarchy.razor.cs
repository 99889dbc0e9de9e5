/*
 * Blazor page that lists store hierarchies in a DevExpress grid and edits one at a time in a popup
 * form with a name, two options, a searchable list of the brand's stores and a folder tree.
 * OnInitializedAsync loads the hierarchies and the brand's stores, keeping the stores in
 * _allStores keyed by StoreKey. An edit starts from the add button or from the row context menu;
 * either way the grid raises CustomizeEditModel, which fills _editHier, flattens it into
 * _treeViewItems for the tree component and builds the store list. Later store-list refreshes and
 * the save read the current folders and stores back from the tree component through _foldersTree,
 * so they need the tree rendered. After a save or delete the hierarchy list is fetched again.
 */
using App_ConsoleDx.Components;
using DevExpress.Blazor;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared.ResourceFiles;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Repos.Shared;
using Lib_Common.Shared.Exceptions;
using System.Collections.ObjectModel;
using System.Linq.Expressions;
using System.Security.Claims;
using App_ConsoleDx.Auth;
using App_ConsoleDx.Models;
using MessageBoxButtonArgs = App_ConsoleDx.Components.MessageBox.MessageBoxButtonArgs;

namespace App_ConsoleDx.Features.StoreHierarchy;
/// <summary>
/// Routed page shown only to signed-in users; its markup is built by hand in BuildRenderTree
/// instead of a Razor template.
/// </summary>
[Authorize]
[Route("/storeHierarchy")]
public class StoreHierarchy : ComponentBase
{
    [Inject] private IJSRuntime jsRuntime { get; set; }
    [Inject] private ApiExceptionHandler apiExHandler { get; set; }
    [Inject] private IStringLocalizer<Resource> _localizer { get; set; }
    [Inject] private IStoreRepo _storeRepo { get; set; }
    [Inject] private IStoreHierarchyRepo _storeHierRepo { get; set; }
    [Inject] private AppStateService appState { get; set; }

    /// <summary>
    /// Used both as the placeholder text of the name box and as the name of the root folder of a
    /// new hierarchy.
    /// </summary>
    const string NEW_HIER_PLACEHOLDER = "<New Hierarchy>";
    /// <summary>
    /// Hierarchy under edit. For an existing row it is a JSON copy of the grid item, so edits stay
    /// off the grid's list until the list is fetched again after a save.
    /// </summary>
    StoreHierarchyDTO _editHier = new StoreHierarchyDTO();
    bool _isNewHierarchy;

    /// <summary>
    /// Only ever reset to an empty list when an edit starts.
    /// </summary>
    IReadOnlyList<object> _selectedDataItems { get; set; }
    /// <summary>
    /// Stores offered to the store list component; rebuilt by GetStoreListAsync whenever the
    /// options, the search text or the edit start change.
    /// </summary>
    ObservableCollection<StoreDTO> _stores = new ObservableCollection<StoreDTO>();
    Guid _storesKey = Guid.NewGuid();
    string _searchText = "";
    /// <summary>
    /// Null until the first load succeeds; the grid is rendered only when it is not null. Replaced
    /// by a fresh fetch after each save or delete.
    /// </summary>
    List<StoreHierarchyDTO> _storeHierarchies;
    DxContextMenu _contextMenu;
    DxGrid _grid;
    DxTextBox _hierHame;
    /// <summary>
    /// Set by a reference capture only while _showTree is true; GetStoreListAsync with isInit false
    /// and the save both call into it.
    /// </summary>
    StoreHierarchyTree_JS _foldersTree;
    /// <summary>
    /// Id of the row whose "more" icon was clicked last; the context menu handler acts on it.
    /// </summary>
    string _id;
    /// <summary>
    /// Flat list of folder and store nodes linked by ParentId, handed to the tree component.
    /// </summary>
    List<TreeDataItem> _treeViewItems { get; set; }
    /// <summary>
    /// Every store of the user's brand, keyed by StoreKey; the source for the store list and the
    /// lookup that turns saved tree nodes back into StoreDTOs.
    /// </summary>
    Dictionary<string, StoreDTO> _allStores = new Dictionary<string, StoreDTO>();
    /// <summary>
    /// Folder node with a null ParentId, found by SetTreeData; the name box writes through to it.
    /// </summary>
    TreeDataItem _root;
    bool _selectAllStores;
    bool _showTree;
    bool _validationPopup;
    /// <summary>
    /// Counter for temporary folder ids. It starts at 0 and only goes down, so the first id handed
    /// out is -1.
    /// </summary>
    int _folderId;

    /// <summary>
    /// Sequence numbers are fixed literals per call site so Blazor's diffing can match frames
    /// between renders; each must stay unique and must not be computed.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Only users in the role named by Roles get the page; everyone else gets the NotAuth
        // component from the NotAuthorized fragment.
        builder.OpenComponent<AuthorizeView>(0);
        builder.AddAttribute(1, "Roles", "110");
        builder.AddAttribute(2, "Authorized", (RenderFragment<AuthenticationState>)(authState => page =>
        {
            page.OpenComponent<PageTitle>(3);
            page.AddAttribute(4, "ChildContent", (RenderFragment)(title => title.AddContent(5, "Store Hierarchy")));
            page.CloseComponent();

            page.OpenElement(7, "div");
            page.AddAttribute(8, "class", "col-12 row pb-2 plr-0");
            page.AddAttribute(9, "style", "margin-left: 0");
            page.AddMarkupContent(10, "<div class=\"col-6 justify-content-start d-flex\" style=\"padding-left: 0\"><h3>Store Hierarchy</h3></div>");
            page.OpenElement(11, "div");
            page.AddAttribute(12, "class", "col-6 d-flex justify-content-end pe-0");
            page.OpenComponent<DxButton>(13);
            page.AddAttribute(14, "RenderStyle", ButtonRenderStyle.Primary);
            page.AddAttribute(15, "RenderStyleMode", ButtonRenderStyleMode.Contained);
            page.AddAttribute(16, "Text", _localizer["AddStoreHier"].Value);
            // The button is rendered even before loading ends; AddNewHierarchyAsync guards on
            // _grid.
            page.AddAttribute(17, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, AddNewHierarchyAsync));
            page.CloseComponent();
            page.CloseElement();
            page.CloseElement();

            // The grid and its context menu are left out until OnInitializedAsync has loaded the
            // hierarchies. _grid stays null until then, so the add button does nothing before this
            // load has finished.
            if (_storeHierarchies != null)
            {
                // CtxtMIClick matches the item Text strings "Edit" and "Delete", so changing
                // either text here needs the same change there.
                page.OpenComponent<DxContextMenu>(18);
                page.AddAttribute(19, "ItemClick", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, CtxtMIClick));
                page.AddAttribute(20, "Items", (RenderFragment)(items =>
                {
                    items.OpenComponent<DxContextMenuItem>(21);
                    items.AddAttribute(22, "Text", "Edit");
                    items.AddAttribute(23, "IconCssClass", "menu-icon-edit menu-icon");
                    items.CloseComponent();
                    items.OpenComponent<DxContextMenuItem>(25);
                    items.AddAttribute(26, "Text", "Delete");
                    items.AddAttribute(27, "IconCssClass", "menu-icon-delete menu-icon");
                    items.CloseComponent();
                }));
                page.AddComponentReferenceCapture(28, menu => _contextMenu = (DxContextMenu)menu);
                page.CloseComponent();

                // PageSize 5000 puts up to 5000 hierarchies on a page. The grid's own edit buttons
                // and validation are off; the form and ValidationPopup take their place.
                page.OpenComponent<DxGrid>(29);
                page.AddAttribute(30, "Data", _storeHierarchies);
                page.AddAttribute(31, "PageSize", 5000);
                page.AddAttribute(32, "SelectionMode", GridSelectionMode.Single);
                page.AddAttribute(33, "KeyFieldName", "StoreHierarchyId");
                page.AddAttribute(34, "PopupEditFormCssClass", "pw-90pct");
                // Header for a new row is "New Hierarchy Configuration"; otherwise "View
                // Hierarchy" when _isReadOnly is true, else "Edit Hierarchy".
                page.AddAttribute(35, "PopupEditFormHeaderText", _isNewHierarchy ? "New Hierarchy Configuration" : _isReadOnly() ? "View Hierarchy" : "Edit Hierarchy");
                page.AddAttribute(36, "CssClass", "grd chi-820-overflow");
                page.AddAttribute(37, "ValidationEnabled", false);
                page.AddAttribute(38, "EditMode", GridEditMode.PopupEditForm);
                page.AddAttribute(39, "EditFormButtonsVisible", false);
                page.AddAttribute(40, "AllowSort", true);
                page.AddAttribute(41, "CustomizeEditModel", EventCallback.Factory.Create<GridCustomizeEditModelEventArgs>(this, Grid_CustomizeEditModel));
                page.AddAttribute(42, "EditModelSaving", EventCallback.Factory.Create<GridEditModelSavingEventArgs>(this, Grid_EditModelSavingAsync));
                // Hiding the tree on cancel drops the tree component, so the next edit creates it
                // fresh from _treeViewItems.
                page.AddAttribute(43, "EditCanceling", EventCallback.Factory.Create<GridEditCancelingEventArgs>(this, () => { _showTree = false; }));
                page.AddAttribute(44, "ShowSearchBox", true);
                page.AddAttribute(45, "SearchBoxInputDelay", 0);
                page.AddAttribute(46, "Columns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<DxGridDataColumn>(47);
                    columns.AddAttribute(48, "FieldName", "Name");
                    columns.AddAttribute(49, "Caption", "Hierarchy Name");
                    columns.AddAttribute(50, "SortOrder", GridColumnSortOrder.Ascending);
                    columns.AddAttribute(51, "SortIndex", 0);
                    columns.AddAttribute(52, "Width", "45%");
                    columns.AddAttribute(53, "SearchEnabled", true);
                    columns.CloseComponent();

                    columns.OpenComponent<DxGridDataColumn>(55);
                    columns.AddAttribute(56, "FieldName", "Shared");
                    columns.AddAttribute(57, "Width", "10%");
                    columns.AddAttribute(58, "TextAlignment", GridTextAlignment.Center);
                    columns.AddAttribute(59, "SearchEnabled", false);
                    columns.AddAttribute(60, "HeaderCaptionTemplate", (RenderFragment<GridColumnHeaderCaptionTemplateContext>)(sharedHeader => header =>
                        header.AddMarkupContent(61, "<div class=\"caption-center\">Shared</div>")));
                    columns.AddAttribute(62, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(sharedCell => cell =>
                    {
                        // The cast expects Shared to hold a bool; the check icon is drawn only for
                        // true.
                        if ((bool)sharedCell.Value)
                        {
                            cell.AddMarkupContent(63, "<span class=\"grid-icon grid-icon-check\"></span>");
                        }
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<DxGridDataColumn>(65);
                    columns.AddAttribute(66, "FieldName", "AllowDuplicates");
                    columns.AddAttribute(67, "Width", "20%");
                    columns.AddAttribute(68, "TextAlignment", GridTextAlignment.Center);
                    columns.AddAttribute(69, "SearchEnabled", false);
                    columns.AddAttribute(70, "HeaderCaptionTemplate", (RenderFragment<GridColumnHeaderCaptionTemplateContext>)(duplicatesHeader => header =>
                        header.AddMarkupContent(71, "<div class=\"caption-center\">Allow Duplicates</div>")));
                    columns.AddAttribute(72, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(duplicatesCell => cell =>
                    {
                        // Same as the Shared column: a check icon only when AllowDuplicates is
                        // true.
                        if ((bool)duplicatesCell.Value)
                        {
                            cell.AddMarkupContent(73, "<span class=\"grid-icon grid-icon-check\"></span>");
                        }
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<DxGridDataColumn>(75);
                    columns.AddAttribute(76, "FieldName", "Owner");
                    columns.AddAttribute(77, "Caption", "Owned By");
                    columns.AddAttribute(78, "Width", "25%");
                    columns.AddAttribute(79, "SearchEnabled", true);
                    columns.CloseComponent();

                    columns.OpenComponent<DxGridDataColumn>(81);
                    columns.AddAttribute(82, "FieldName", "StoreHierarchyId");
                    columns.AddAttribute(83, "Width", "50px");
                    columns.AddAttribute(84, "MinWidth", 30);
                    columns.AddAttribute(85, "TextAlignment", GridTextAlignment.Center);
                    columns.AddAttribute(86, "SearchEnabled", false);
                    columns.AddAttribute(87, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(idCell => cell =>
                    {
                        cell.OpenElement(88, "span");
                        cell.AddAttribute(89, "class", "icon-more-horiz");
                        // Each row's id cell holds a "more" icon whose click passes that row's
                        // StoreHierarchyId to ShowContextMenu.
                        cell.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => ShowContextMenu(e, (string)idCell.Value)));
                        cell.CloseElement();
                    }));
                    columns.AddAttribute(91, "HeaderCaptionTemplate", (RenderFragment<GridColumnHeaderCaptionTemplateContext>)(idHeader => header =>
                        header.AddMarkupContent(92, "<span></span>")));
                    columns.CloseComponent();
                }));
                // The form binds to _editHier, not to editFormContext's model; CustomizeEditModel
                // makes both the same object.
                page.AddAttribute(93, "EditFormTemplate", (RenderFragment<GridEditFormTemplateContext>)(editFormContext => form =>
                {
                    form.OpenComponent<DxFormLayout>(94);
                    form.AddAttribute(95, "CssClass", "w-100");
                    form.AddAttribute(96, "ChildContent", (RenderFragment)(layout =>
                    {
                        layout.OpenComponent<DataAnnotationsValidator>(97);
                        layout.CloseComponent();

                        layout.OpenComponent<DxFormLayoutItem>(99);
                        layout.AddAttribute(100, "Caption", "Name:");
                        layout.AddAttribute(101, "CaptionCssClass", "required-caption");
                        layout.AddAttribute(102, "ColSpanMd", 6);
                        layout.AddAttribute(103, "ChildContent", (RenderFragment<object>)(nameItem => nameContent =>
                        {
                            nameContent.OpenComponent<DxTextBox>(104);
                            nameContent.AddAttribute(105, "ShowValidationIcon", (bool?)true);
                            nameContent.AddAttribute(106, "ReadOnly", _isReadOnly());
                            nameContent.AddAttribute(107, "NullText", NEW_HIER_PLACEHOLDER);
                            nameContent.AddAttribute(108, "BindValueMode", BindValueMode.OnInput);
                            // Besides TextChanged, each keystroke runs OnHierarchyNameInputAsync,
                            // which copies the name onto the root folder node.
                            nameContent.AddAttribute(109, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnHierarchyNameInputAsync));
                            nameContent.AddAttribute(110, "Text", _editHier.Name);
                            nameContent.AddAttribute(111, "TextChanged", EventCallback.Factory.Create<string>(this, text => { _editHier.Name = text; }));
                            nameContent.AddAttribute(112, "TextExpression", (Expression<Func<string>>)(() => _editHier.Name));
                            nameContent.AddComponentReferenceCapture(113, textBox => _hierHame = (DxTextBox)textBox);
                            nameContent.CloseComponent();

                            nameContent.OpenComponent<ValidationMessage<string>>(115);
                            nameContent.AddAttribute(116, "For", (Expression<Func<string>>)(() => _editHier.Name));
                            nameContent.CloseComponent();
                        }));
                        layout.CloseComponent();

                        layout.OpenComponent<DxFormLayoutItem>(118);
                        layout.AddAttribute(119, "Caption", "Options:");
                        layout.AddAttribute(120, "ColSpanMd", 6);
                        layout.AddAttribute(121, "ChildContent", (RenderFragment<object>)(optionsItem => optionsContent =>
                        {
                            optionsContent.OpenComponent<DxCheckBox<bool>>(122);
                            optionsContent.AddAttribute(123, "Checked", _editHier.AllowDuplicates);
                            // The checkboxes stay clickable in read-only mode;
                            // AllowDuplicatesChanged and SharedChanged ignore the change then.
                            optionsContent.AddAttribute(124, "CheckedChanged", EventCallback.Factory.Create<bool>(this, AllowDuplicatesChanged));
                            optionsContent.AddAttribute(125, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(126, "Allow duplicates across folders")));
                            optionsContent.CloseComponent();

                            optionsContent.OpenComponent<DxCheckBox<bool>>(128);
                            optionsContent.AddAttribute(129, "Checked", _editHier.Shared);
                            optionsContent.AddAttribute(130, "CheckedChanged", EventCallback.Factory.Create<bool>(this, SharedChanged));
                            optionsContent.AddAttribute(131, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(132, "Share hierarchy")));
                            optionsContent.CloseComponent();
                        }));
                        layout.CloseComponent();

                        layout.OpenComponent<DxFormLayoutItem>(134);
                        layout.AddAttribute(135, "Caption", "");
                        layout.AddAttribute(136, "ColSpanMd", 8);
                        layout.AddAttribute(137, "ChildContent", (RenderFragment<object>)(searchItem => searchContent =>
                        {
                            searchContent.OpenElement(138, "div");
                            searchContent.AddAttribute(139, "class", "d-flex w-100 justify-content-between");

                            searchContent.OpenComponent<DxCheckBox<bool>>(140);
                            searchContent.AddAttribute(141, "Checked", _selectAllStores);
                            // Select All state is kept here and passed on through JavaScript; it
                            // is reset to false at each edit start.
                            searchContent.AddAttribute(142, "CheckedChanged", EventCallback.Factory.Create<bool>(this, ToggleSelectAllStoresAsync));
                            searchContent.AddAttribute(143, "ChildContent", (RenderFragment)(label => label.AddMarkupContent(144, "Select All")));
                            searchContent.CloseComponent();

                            searchContent.OpenComponent<DxTextBox>(146);
                            // Every keystroke in the search box rebuilds _stores through
                            // GetStoreListAsync.
                            searchContent.AddAttribute(147, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSearchStoresInput));
                            searchContent.AddAttribute(148, "BindValueMode", BindValueMode.OnInput);
                            searchContent.AddAttribute(149, "NullText", "Search...");
                            searchContent.AddAttribute(150, "CssClass", "search");
                            searchContent.AddAttribute(151, "Text", _searchText);
                            searchContent.AddAttribute(152, "TextChanged", EventCallback.Factory.Create<string>(this, text => { _searchText = text; }));
                            searchContent.AddAttribute(153, "TextExpression", (Expression<Func<string>>)(() => _searchText));
                            searchContent.CloseComponent();

                            searchContent.CloseElement();
                        }));
                        layout.CloseComponent();

                        layout.OpenComponent<DxFormLayoutItem>(155);
                        layout.AddAttribute(156, "Caption", "");
                        layout.AddAttribute(157, "ColSpanMd", 8);
                        layout.AddAttribute(158, "ChildContent", (RenderFragment<object>)(storesItem => storesContent =>
                        {
                            storesContent.OpenComponent<StoreHierarchyStoreList_JS>(159);
                            storesContent.AddAttribute(160, "DataSource", _stores);
                            storesContent.CloseComponent();
                        }));
                        layout.CloseComponent();

                        layout.OpenComponent<DxFormLayoutItem>(162);
                        layout.AddAttribute(163, "Caption", "");
                        layout.AddAttribute(164, "ColSpanMd", 4);
                        layout.AddAttribute(165, "CssClass", "width-limit");
                        layout.AddAttribute(166, "ChildContent", (RenderFragment<object>)(treeItem => treeContent =>
                        {
                            // The tree exists only while _showTree is true. The CascadingValue
                            // named "StoreHierarchyComponent" gives the tree and its children this
                            // page instance.
                            if (_showTree)
                            {
                                treeContent.OpenComponent<CascadingValue<StoreHierarchy>>(167);
                                treeContent.AddAttribute(168, "Name", "StoreHierarchyComponent");
                                treeContent.AddAttribute(169, "Value", this);
                                treeContent.AddAttribute(170, "ChildContent", (RenderFragment)(cascaded =>
                                {
                                    cascaded.OpenComponent<StoreHierarchyTree_JS>(171);
                                    cascaded.AddAttribute(172, "DataSource", _treeViewItems);
                                    cascaded.AddComponentReferenceCapture(173, tree => _foldersTree = (StoreHierarchyTree_JS)tree);
                                    cascaded.CloseComponent();
                                }));
                                treeContent.CloseComponent();
                            }
                        }));
                        layout.CloseComponent();
                    }));
                    form.CloseComponent();

                    // The validation popup is left out when the user may only view the hierarchy.
                    if (!_isReadOnly())
                    {
                        form.OpenComponent<ValidationPopup>(174);
                        form.AddAttribute(175, "GridEditFormContext", editFormContext);
                        form.AddAttribute(176, "ValidPopupOpen", _validationPopup);
                        form.AddAttribute(177, "ValidPopupOpenChanged", EventCallback.Factory.Create<bool>(this, open => { _validationPopup = open; }));
                        form.CloseComponent();
                    }
                }));
                page.AddComponentReferenceCapture(178, grid => _grid = (DxGrid)grid);
                page.CloseComponent();
            }
        }));
        builder.AddAttribute(179, "NotAuthorized", (RenderFragment<AuthenticationState>)(authState => denied =>
        {
            denied.OpenComponent<NotAuth>(180);
            denied.CloseComponent();
        }));
        builder.CloseComponent();
        // The style block sits outside AuthorizeView, so it is emitted for authorized and
        // unauthorized users alike.
        builder.AddMarkupContent(182, "<style>\r\n    .width-limit{\r\n        max-width:calc(100vh - 15rem);\r\n    }\r\n</style>");
    }

    /// <summary>
    /// Decrements before returning, giving -1, -2, -3 and so on. The counter is never reset, so ids
    /// stay unique for the life of this component across edits.
    /// </summary>
    public int GetNewFolderId()
    {
        _folderId--;
        return _folderId;
    }

    /// <summary>
    /// True only when a user is loaded, a hierarchy is being edited, and the user is neither admin,
    /// nor its owner, nor holds any brand-admin role. Example: a non-admin whose Id differs from
    /// OwnerId and who has no brand-admin role gets true; the same user as owner gets false. With
    /// no user loaded it returns false.
    /// </summary>
    bool _isReadOnly()
    {
        return appState?.User != null && _editHier != null && !appState.User.IsAdmin && appState.User.Id != _editHier.OwnerId 
            && !appState.User.Roles.Any(x => x.IsBrandAdmin);
    }

    /// <summary>
    /// Builds tree nodes in two passes: all folders first, then the stores under each folder, so
    /// every folder node comes before any store node in the list.
    /// </summary>
    void SetTreeData()
    {
        _treeViewItems = new List<TreeDataItem>();

        _editHier.HierarchyFolders.ForEach(x =>
        {
            TreeDataItem item = new TreeDataItem
            {
                Id = x.StoreHierarchyFolderId,
                Name = x.Name,
                ParentId = x.ParentId,
                ObjectType = ObjectType.Folder
            };

            // If several folders have a null ParentId the last one wins; if none has, _root keeps
            // whatever it held before.
            if (x.ParentId == null)
            {
                _root = item;
            }

            _treeViewItems.Add(item);
        });

        _editHier.HierarchyFolders.ForEach(x =>
        {
            // Folders whose Stores is null add no store nodes.
            if (x.Stores != null)
            {
                x.Stores.ToList().ForEach(y =>
                {
                    // Store nodes use StoreKey as their Id; GetStoreListAsync and the save match
                    // tree nodes to _allStores by this Id.
                    TreeDataItem item = new TreeDataItem
                    {
                        Id = y.StoreKey.ToString(),
                        Name = y.Alias,
                        ParentId = x.StoreHierarchyFolderId,
                        ObjectType = ObjectType.Store
                    };

                    _treeViewItems.Add(item);
                });
            }
        });
    }

    void InvalidateStoresGrid()
    {
        _storesKey = Guid.NewGuid();
    }
    
    /// <summary>
    /// Loads the hierarchies first, then the stores of the user's brand. On an ApiException the
    /// handler reports it and _storeHierarchies may stay null, which keeps the grid unrendered.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            appState.InProgress = true;

            _storeHierarchies = await _storeHierRepo.GetStoreHierarchiesAsync();
            var stores = await _storeRepo.GetStoresByBrandAsync(appState.User.Brand.BrandId);
            // ToDictionary throws on a repeated key, so StoreKey has to be unique among the
            // brand's stores; that exception is not an ApiException and is not caught here.
            _allStores =  stores.Select(x => new KeyValuePair<string, StoreDTO>(x.StoreKey, x)).ToDictionary(y => y.Key, y => y.Value);
        }
        catch (ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
        }
        finally
        {
            appState.InProgress = false;
        }
    }


    /// <summary>
    /// Keeps the root folder node's in-memory name equal to the hierarchy name, then passes the
    /// root's id and the new name to the "updateFolderName" JavaScript function.
    /// </summary>
    async Task OnHierarchyNameInputAsync()
    {
        if (_root != null)
        {
            _root.Name = _editHier.Name;
        }
        await jsRuntime.InvokeVoidAsync("updateFolderName", _root.Id, _editHier.Name);
    }

    /// <summary>
    /// The id is stored before the menu opens because the menu click event carries only the item,
    /// not the row.
    /// </summary>
    void ShowContextMenu(MouseEventArgs e, string id)
    {
        _id = id;
        _contextMenu.ShowAsync(e);
    }

    /// <summary>
    /// StartEditNewRowAsync makes the grid raise CustomizeEditModel, which replaces _editHier with
    /// the new model; only then is "initHier" called with all stores ordered by Alias and the new
    /// model's AllowDuplicates and read-only values.
    /// </summary>
    async Task AddNewHierarchyAsync()
    {
        if (_grid == null)
        {
            return;
        }
        await _grid.StartEditNewRowAsync();
        await jsRuntime.InvokeVoidAsync("initHier", _allStores.Values.OrderBy(x => x.Alias).ToList(), _editHier.AllowDuplicates, _isReadOnly());
    }

    async Task CtxtMIClick(ContextMenuItemClickEventArgs args)
    {
        // Dispatches on the clicked item's text, using the id saved by ShowContextMenu.
        switch (args.ItemInfo.Text)
        {
            case "Edit":
                await EditHierarchyAsync(_id);
                break;
            case "Delete":
                DeleteHierarchyConfirmation(_id);
                break;
        }
    }

    /// <summary>
    /// Does nothing if the id is not in the current list. The Yes button runs DeleteHierarchyAsync
    /// with this id; No is the primary button and has an empty callback.
    /// </summary>
    void DeleteHierarchyConfirmation(string id)
    {
        if(_storeHierarchies.FirstOrDefault(x => x.StoreHierarchyId == id) == null)
        {
            return;
        }
        appState.MainLayout.MessageBox("Confirmation", $"{_localizer["DeleteStoreHier"]}?",
             new List<MessageBoxButtonArgs>()
             {
                new MessageBoxButtonArgs()
                {
                    Caption = _localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, x => DeleteHierarchyAsync(id))
                },
                new MessageBoxButtonArgs()
                {
                    Caption =  _localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }

             }, true);
    }


    /// <summary>
    /// Only admins and the owner may delete; users with a brand-admin role, who can edit through
    /// _isReadOnly, get the error box here.
    /// </summary>
    async Task DeleteHierarchyAsync(string id)
    {
        if (_storeHierarchies == null)
        {
            return;
        }

        StoreHierarchyDTO hier = _storeHierarchies.First(x => x.StoreHierarchyId == id);

        if(appState.User.IsAdmin || hier.OwnerId == appState.User.Id)
        {
            try
            {
                appState.InProgress = true;

                // When the repo reports false the method returns without reloading; the finally
                // block still clears InProgress.
                if (!await _storeHierRepo.DeleteStoreHierarchyAsync(hier))
                {
                    return;
                }
                _storeHierarchies = await _storeHierRepo.GetStoreHierarchiesAsync();
                StateHasChanged();
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {
                appState.InProgress = false;
            }
        }
        else
        {
            appState.MainLayout.MessageBox("Error", $"Only hierarchy owner or Admin can delete a hierarchy.",
             new List<MessageBoxButtonArgs>()
             {
                new MessageBoxButtonArgs()
                {
                    Caption = "OK",
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                },

             }, true);
        }
    }

    
    /// <summary>
    /// Runs when the grid starts an edit, either after StartEditNewRowAsync or
    /// StartEditDataItemAsync. For a new row it completes the grid-created model with the brand,
    /// the current user as owner and one root folder that has a temporary negative id and the
    /// placeholder name. For an existing row _editHier already holds the copy made by
    /// EditHierarchyAsync.
    /// </summary>
    async Task Grid_CustomizeEditModel(GridCustomizeEditModelEventArgs e)
    {
        _isNewHierarchy = e.IsNew;

        if (_isNewHierarchy)
        {
            _editHier = (StoreHierarchyDTO)e.EditModel;
            _editHier.HierarchyFolders = new List<StoreHierarchyFolderDTO>();
            _editHier.Brand = ConsoleModelConvertor.BrandToDTO(appState.User.Brand);
            _editHier.Owner = appState.User.GetFullName();
            _editHier.OwnerId = appState.User.Id;

            _editHier.HierarchyFolders.Add(new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = GetNewFolderId().ToString(),
                Name = NEW_HIER_PLACEHOLDER,
                ParentId = null,
                StoreHierarchyId = _editHier.StoreHierarchyId,
                Stores = new List<StoreDTO>(),
                StoreHierarchy = _editHier
            });
        }

        // Handing _editHier back to the grid makes the form's model and the object the save reads
        // the same instance.
        e.EditModel = _editHier;
        _searchText = String.Empty;

        SetTreeData();
        // isInit true reads _treeViewItems directly, because the tree component for this edit has
        // not been rendered yet.
        _stores = await GetStoreListAsync(isInit: true);     
        _selectAllStores = false;

        if (_selectedDataItems != null && _selectedDataItems.Count > 0)
        {
            _selectedDataItems = new List<object>();
        }

        // Turning the tree on here creates the tree component with the fresh _treeViewItems.
        _showTree = true;
    }

    /// <summary>
    /// Makes a deep copy through JSON serialization, so changes in the form do not touch the grid's
    /// item if the edit is cancelled. "initHier" runs before StartEditDataItemAsync, the reverse of
    /// the add path, because _editHier is already set here. There is no catch: errors propagate
    /// after InProgress is cleared.
    /// </summary>
    async Task EditHierarchyAsync(string id)
    {
        try
        {
            appState.InProgress = true;

            StoreHierarchyDTO hierarchy = _storeHierarchies.FirstOrDefault(x => x.StoreHierarchyId == id);

            if (hierarchy is object)
            {
                string hierarchyJson = JsonConvert.SerializeObject(hierarchy);
                _editHier = JsonConvert.DeserializeObject<StoreHierarchyDTO>(hierarchyJson);
                await jsRuntime.InvokeVoidAsync("initHier", _allStores.Values.OrderBy(x => x.Alias).ToList(), _editHier.AllowDuplicates, _isReadOnly());
                await _grid.StartEditDataItemAsync(_editHier);
            }
        }
        finally
        {
            appState.InProgress = false;
        }
    }


    /// <summary>
    /// Sets the flag first because GetStoreListAsync reads _editHier.AllowDuplicates, then rebuilds
    /// the store list from the tree's current content and passes the new value to JavaScript.
    /// </summary>
    async Task AllowDuplicatesChanged(bool value)
    {
        if (_isReadOnly())
        {
            return;
        }
        try
        {
            appState.InProgress = true;

            _editHier.AllowDuplicates = value;
            _stores = await GetStoreListAsync(isInit: false);
            await jsRuntime.InvokeVoidAsync("toggleAllowDuplicates", value);
        }
        finally
        {
            appState.InProgress = false;
        }
    }

    /// <summary>
    /// Changes only the model; nothing else depends on Shared while editing.
    /// </summary>
    void SharedChanged(bool value)
    {
        if (_isReadOnly())
        {
            return;
        }

        _editHier.Shared = value;
    }

    /// <summary>
    /// Keeps the checkbox state and forwards the value to the "gridSelectAll" JavaScript function.
    /// </summary>
    async Task ToggleSelectAllStoresAsync(bool value)
    {
        _selectAllStores = value;
        await jsRuntime.InvokeVoidAsync("gridSelectAll", value);
    }
    async Task OnSearchStoresInput()
    {
        _stores = await GetStoreListAsync(isInit: false);
    }

    /// <summary>
    /// Returns stores sorted by Alias, filtered by the search text. Unless duplicates are allowed,
    /// stores already in the tree are left out. Example: _allStores holds A, B and C and the tree
    /// holds a store node with B's key; with AllowDuplicates false the result is A, C, with true it
    /// is A, B, C. With isInit false it asks the tree component for its current nodes.
    /// </summary>
    async Task<ObservableCollection<StoreDTO>> GetStoreListAsync(bool isInit)
    {
        List<StoreDTO> stores;

        List<TreeDataItem> treeItems = isInit
            ? _treeViewItems
            : await _foldersTree.GetTreeItemsAsync();

        stores = _editHier.AllowDuplicates
            ? _allStores.Values.OrderBy(x => x.Alias).ToList()
            : _allStores.Values.ToList().Where(x => !treeItems.Any(y => y.ObjectType == ObjectType.Store && y.Id == x.StoreKey)).OrderBy(x => x.Alias).ToList();

        // The search matches any part of the text and ignores case. Zip is compared as typed.
        string searchTerm = _searchText.Trim(' ').ToLower();

        if (!string.IsNullOrEmpty(searchTerm) && !string.IsNullOrWhiteSpace(searchTerm))
        {
            // Alias is lowercased without a null check, so every store needs a non-null Alias once
            // a search term is set; the other fields may be null. Example: typing "  Main " gives
            // the term "main", which matches an Alias of "MAIN ST".
            stores = stores.Where(x => x.Alias.ToLower().Contains(searchTerm)
            || x.Address1?.ToLower().Contains(searchTerm) == true
            || x.City?.ToLower().Contains(searchTerm) == true
            || x.State?.ToLower().Contains(searchTerm) == true
            || x.Zip?.Contains(searchTerm) == true
            || x.Country?.ToLower().Contains(searchTerm) == true).ToList();
        }

        return new ObservableCollection<StoreDTO>(stores);
    }

    /// <summary>
    /// Rebuilds the folder structure from the tree, then creates or updates the hierarchy, reloads
    /// the list and hides the tree. On an ApiException it sets e.Cancel, which keeps the form open
    /// with its edits.
    /// </summary>
    async Task Grid_EditModelSavingAsync(GridEditModelSavingEventArgs e)
    {
        StoreHierarchyDTO editableHierarchy = (StoreHierarchyDTO)e.EditModel;

        try
        {
            appState.InProgress = true;

            if (e.IsNew)
            {
                // A new hierarchy gets the current user's brand again here, just before it is
                // created.
                editableHierarchy.Brand = ConsoleModelConvertor.BrandToDTO(appState.User.Brand);

                await GetHierarchyFolderStructure();

                await _storeHierRepo.CreateStoreHierarchyAsync(editableHierarchy);
            }
            else
            {
                await GetHierarchyFolderStructure();

                await _storeHierRepo.SaveStoreHierarchyAsync(editableHierarchy);
            }

            // Reads the tree component's nodes and turns them back into folder DTOs that each hold
            // their StoreDTOs. If _storeHierarchies is null the folders are left as they were.
            async Task GetHierarchyFolderStructure()
            {
                if(_storeHierarchies == null)
                {
                    return;
                }
                // Clearing first means the saved folders are exactly those in the tree; temporary
                // negative ids from GetNewFolderId are sent as they are.
                editableHierarchy.HierarchyFolders.Clear();

                List<TreeDataItem> treeItems = await _foldersTree.GetTreeItemsAsync();

                editableHierarchy.HierarchyFolders.AddRange(treeItems
                    .Where(x => x.ObjectType == ObjectType.Folder)
                    .Select(y => new StoreHierarchyFolderDTO()
                {
                    StoreHierarchyFolderId = y.Id,
                    Name = y.Name,
                    ParentId = y.ParentId,
                    StoreHierarchyId = editableHierarchy.StoreHierarchyId
                })
                    .ToList());

                foreach (StoreHierarchyFolderDTO folder in editableHierarchy.HierarchyFolders)
                {
                    folder.Stores = new List<StoreDTO>();

                    // Stores are matched to a folder by ParentId equal to the folder's id, the
                    // same link SetTreeData created.
                    foreach (var storeEntry in treeItems
                        .Where(y => y.ObjectType == ObjectType.Store && y.ParentId == folder.StoreHierarchyFolderId)
                        .ToList())
                    {
                        // A store key not in _allStores is written to the console and left out of
                        // the saved folder.
                        if (_allStores.TryGetValue(storeEntry.Id, out StoreDTO keyedStore) && keyedStore is object)
                        {
                            folder.Stores.Add(keyedStore);
                        }
                        else
                        {
                            Console.WriteLine($"Store with key {storeEntry.Id} is not found in brand's store list.");
                        }
                    }
                }
            }

            // Reached only after a successful save; the fresh list replaces the grid data and
            // hiding the tree drops the tree component until the next edit.
            _storeHierarchies = await _storeHierRepo.GetStoreHierarchiesAsync();
            _showTree = false;
            StateHasChanged();
        }
        catch(ApiException ex)
        {
            apiExHandler.HandleApiException(ex);
            e.Cancel = true;
        }
        finally
        {
            appState.InProgress = false;
        }
    }
}
