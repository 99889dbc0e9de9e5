/*
 * A popup that shows every user in a grid and lets the operator choose which users are assigned to
 * one store, with a per-user monthly cost and a running total. The component loads all users once
 * when it initializes. OpenDlg must then be called with a store: it resets the search and
 * selection, loads the features and the store's current assignments, preselects the matching grid
 * rows and shows the popup. Typing in the search box rebuilds the grid rows from the cached user
 * dictionary. Save sends the selected user ids back for the store and closes the popup on success.
 */
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.ObjectModel;
using System.Linq.Expressions;

namespace App_ConsoleDx.Features.StoreList;

[Authorize]
public class StoreUsers : ComponentBase
{
    /// <summary>
    /// Services are injected by the Blazor container; default! only silences the nullable warning
    /// until injection runs.
    /// </summary>
    [Inject] private IFeatureRepo _featureRepo { get; set; } = default!;
    [Inject] private IUserStoresRepo _userStoresRepo { get; set; } = default!;
    [Inject] private IUserRepo _userRepo { get; set; } = default!;
    [Inject] private AppStateService appState { get; set; } = default!;
    [Inject] private ApiExceptionHandler apiExHandler { get; set; } = default!;
    private bool _isVisible;
    /// <summary>
    /// The store's saved assignments from the last OpenDlg call; used only to seed the grid
    /// selection, not updated by later selection changes.
    /// </summary>
    private StoreUsersDTO _storeUsers;
    private string _searchText = string.Empty;
    /// <summary>
    /// Every user keyed by Id, filled once in OnInitializedAsync; GetUserList filters from this
    /// cache, so searching never calls the repository again.
    /// </summary>
    private Dictionary<string, User> _allUsers = new Dictionary<string, User>();
    /// <summary>
    /// The grid's data source; it is replaced with a new collection on each search and each open
    /// rather than changed in place.
    /// </summary>
    private ObservableCollection<User> _users = new ObservableCollection<User>();
    /// <summary>
    /// The grid's selected rows as objects, each a User instance taken from _users; assigned in
    /// OpenDlg before the popup becomes visible and then kept current by SelectedDataItemsChanged.
    /// </summary>
    private IReadOnlyList<object> _selectedDataItems { get; set; }
    private List<Feature> _features = new List<Feature>();
    /// <summary>
    /// Replaced by OpenDlg each time the dialog opens, so the header, footer and save always refer
    /// to the store last passed there.
    /// </summary>
    [Parameter] public StoreDTO Store { get; set; } = default!;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers given to the builder must stay unique and constant within each fragment
        // so Blazor's diff can match frames between renders; new elements need new numbers, not
        // reused ones.
        builder.OpenComponent<DxPopup>(0);
        builder.AddAttribute(1, "ShowFooter", true);
        builder.AddAttribute(2, "CloseOnOutsideClick", false);
        // Closing the popup from its own close button or Escape only hides it; nothing is saved.
        builder.AddAttribute(3, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnClosed));
        builder.AddAttribute(4, "MinWidth", "320px");
        builder.AddAttribute(5, "MinHeight", "500px");
        builder.AddAttribute(6, "Width", "68%");
        builder.AddAttribute(7, "CssClass", "pw-20pct");
        builder.AddAttribute(8, "Visible", _isVisible);
        // Two-way binding of visibility, so _isVisible stays correct when the popup hides itself.
        builder.AddAttribute(9, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _isVisible = value));
        builder.AddAttribute(10, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => headerBuilder =>
        {
            // Uses the feature with FeatureId 7; if several match, the last in the list wins, and
            // with none the cost is 0.
            var feature = _features.Where(x => x.FeatureId == 7).LastOrDefault();
            var monthlyCost = feature != null ? feature.MonthlyCost : 0m;
            // With a nonzero cost the header shows the price, for example a cost of 12.345 is
            // shown as "$12.34" because Math.Round on a decimal rounds a midpoint to the even
            // digit; with zero only the store name is shown.
            if (monthlyCost != 0m)
            {
                var title = $"{Store.Name} - ${Math.Round(monthlyCost, 2)} / Month / Store";
                headerBuilder.OpenElement(11, "span");
                headerBuilder.AddAttribute(12, "class", "d-flex justify-content-start align-items-center");
                headerBuilder.AddContent(13, title);
                headerBuilder.CloseElement();
                return;
            }
            // A null store name falls back to an empty header.
            var storeName = Store.Name ?? "";
            headerBuilder.OpenElement(14, "span");
            headerBuilder.AddAttribute(15, "class", "d-flex justify-content-start align-items-center");
            headerBuilder.AddContent(16, storeName);
            headerBuilder.CloseElement();
        }));
        builder.AddAttribute(17, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(bodyContext => bodyBuilder =>
        {
            bodyBuilder.OpenComponent<DxFormLayout>(18);
            bodyBuilder.AddAttribute(19, "CaptionPosition", CaptionPosition.Vertical);
            bodyBuilder.AddAttribute(20, "CssClass", "w-100");
            bodyBuilder.AddAttribute(21, "ChildContent", (RenderFragment)(layoutBuilder =>
            {
                layoutBuilder.OpenComponent<DxFormLayoutItem>(22);
                layoutBuilder.AddAttribute(23, "Caption", "");
                layoutBuilder.AddAttribute(24, "ColSpanMd", 12);
                layoutBuilder.AddAttribute(25, "CssClass", "pt-2");
                layoutBuilder.AddAttribute(26, "ChildContent", (RenderFragment<object>)(context => searchBuilder =>
                {
                    searchBuilder.OpenElement(27, "div");
                    searchBuilder.AddAttribute(28, "class", "d-flex w-100 justify-content-end");
                    searchBuilder.OpenComponent<DxTextBox>(29);
                    // The oninput handler rebuilds the grid rows on each keystroke, while
                    // TextChanged with BindValueMode.OnInput keeps _searchText in step with the
                    // typed text.
                    searchBuilder.AddAttribute(30, "oninput", EventCallback.Factory.Create<ChangeEventArgs>(this, OnSearchStoresInput));
                    searchBuilder.AddAttribute(31, "BindValueMode", BindValueMode.OnInput);
                    searchBuilder.AddAttribute(32, "NullText", "Search...");
                    searchBuilder.AddAttribute(33, "CssClass", "search");
                    searchBuilder.AddAttribute(34, "Text", _searchText);
                    searchBuilder.AddAttribute(35, "TextChanged", EventCallback.Factory.Create<string>(this, value => _searchText = value));
                    searchBuilder.AddAttribute(36, "TextExpression", (Expression<Func<string>>)(() => _searchText));
                    searchBuilder.CloseComponent();
                    searchBuilder.CloseElement();
                }));
                layoutBuilder.CloseComponent();
                layoutBuilder.AddMarkupContent(37, "\r\n\r\n            ");
                layoutBuilder.OpenComponent<DxFormLayoutItem>(38);
                layoutBuilder.AddAttribute(39, "Caption", "");
                layoutBuilder.AddAttribute(40, "ColSpanMd", 12);
                layoutBuilder.AddAttribute(41, "ChildContent", (RenderFragment<object>)(context => gridBuilder =>
                {
                    gridBuilder.OpenComponent<DxGrid>(42);
                    // The grid reads _users at render time, so a search only needs to replace
                    // _users and rerender.
                    gridBuilder.AddAttribute(43, "Data", (object)_users);
                    gridBuilder.AddAttribute(44, "AllowSort", true);
                    // Rows are keyed by Id, which lets the selection found in OpenDlg match rows
                    // across rebuilds of _users.
                    gridBuilder.AddAttribute(45, "KeyFieldName", "Id");
                    gridBuilder.AddAttribute(46, "CssClass", "grd chi-500-fixed");
                    gridBuilder.AddAttribute(47, "PageSizeSelectorVisible", true);
                    gridBuilder.AddAttribute(48, "PagerPosition", GridPagerPosition.Bottom);
                    gridBuilder.AddAttribute(49, "PageSize", 25);
                    gridBuilder.AddAttribute(50, "PageSizeSelectorItems", (IReadOnlyList<int>)new int[] { 5, 10, 25, 50, 100 });
                    gridBuilder.AddAttribute(51, "PageSizeSelectorAllRowsItemVisible", true);
                    gridBuilder.AddAttribute(52, "PagerSwitchToInputBoxButtonCount", 5);
                    gridBuilder.AddAttribute(53, "PagerVisibleNumericButtonCount", 5);
                    gridBuilder.AddAttribute(54, "SelectedDataItems", _selectedDataItems);
                    gridBuilder.AddAttribute(55, "SelectedDataItemsChanged", EventCallback.Factory.Create<IReadOnlyList<object>>(this, value => _selectedDataItems = value));
                    gridBuilder.AddAttribute(56, "Columns", (RenderFragment)(columnsBuilder =>
                    {
                        columnsBuilder.OpenComponent<DxGridSelectionColumn>(57);
                        columnsBuilder.AddAttribute(58, "Width", "40px");
                        columnsBuilder.CloseComponent();
                        columnsBuilder.AddMarkupContent(59, "\r\n                        ");
                        columnsBuilder.OpenComponent<DxGridDataColumn>(60);
                        columnsBuilder.AddAttribute(61, "FieldName", "FirstName");
                        columnsBuilder.AddAttribute(62, "Caption", "First Name");
                        columnsBuilder.AddAttribute(63, "Width", "15%");
                        // The grid opens sorted ascending by first name; users can re-sort because
                        // AllowSort is on.
                        columnsBuilder.AddAttribute(64, "SortOrder", GridColumnSortOrder.Ascending);
                        columnsBuilder.AddAttribute(65, "SortIndex", 0);
                        columnsBuilder.CloseComponent();
                        columnsBuilder.AddMarkupContent(66, "\r\n                        ");
                        columnsBuilder.OpenComponent<DxGridDataColumn>(67);
                        columnsBuilder.AddAttribute(68, "FieldName", "LastName");
                        columnsBuilder.AddAttribute(69, "Caption", "Last Name");
                        columnsBuilder.AddAttribute(70, "Width", "20%");
                        columnsBuilder.CloseComponent();
                        columnsBuilder.AddMarkupContent(71, "\r\n                        ");
                        columnsBuilder.OpenComponent<DxGridDataColumn>(72);
                        columnsBuilder.AddAttribute(73, "FieldName", "PhoneNum");
                        // The same pattern is used in GetUserList, so a search typed with dashes
                        // matches what this column shows.
                        columnsBuilder.AddAttribute(74, "DisplayFormat", "{0:###-###-####}");
                        columnsBuilder.AddAttribute(75, "TextAlignment", GridTextAlignment.Left);
                        columnsBuilder.AddAttribute(76, "Caption", "Phone");
                        columnsBuilder.AddAttribute(77, "Width", "10%");
                        columnsBuilder.CloseComponent();
                        columnsBuilder.AddMarkupContent(78, "\r\n                        ");
                        columnsBuilder.OpenComponent<DxGridDataColumn>(79);
                        columnsBuilder.AddAttribute(80, "FieldName", "Email");
                        columnsBuilder.AddAttribute(81, "Caption", "Email");
                        columnsBuilder.AddAttribute(82, "Width", "20%");
                        columnsBuilder.CloseComponent();
                        columnsBuilder.AddMarkupContent(83, "\r\n                        ");
                        columnsBuilder.OpenComponent<DxGridDataColumn>(84);
                        columnsBuilder.AddAttribute(85, "FieldName", "JobDescription");
                        columnsBuilder.AddAttribute(86, "Caption", "Job Description");
                        columnsBuilder.AddAttribute(87, "Width", "35%");
                        columnsBuilder.CloseComponent();
                    }));
                    gridBuilder.CloseComponent();
                    gridBuilder.AddMarkupContent(88, "\r\n                ");
                    gridBuilder.OpenElement(89, "p");
                    gridBuilder.AddAttribute(90, "class", "w-100");
                    gridBuilder.AddAttribute(91, "style", "padding-top:2rem;");
                    gridBuilder.AddContent(92, "The number of selected users: ");
                    // Counts the current selection, including selected users hidden by the search
                    // filter.
                    gridBuilder.AddContent(93, _selectedDataItems.Count());
                    gridBuilder.CloseElement();
                }));
                layoutBuilder.CloseComponent();
            }));
            bodyBuilder.CloseComponent();
        }));
        builder.AddAttribute(94, "FooterTemplate", (RenderFragment<IPopupElementInfo>)(context => footerBuilder =>
        {
            footerBuilder.OpenElement(95, "div");
            footerBuilder.AddAttribute(96, "style", "background-color:#F7F7F7");
            footerBuilder.OpenComponent<DxFormLayout>(97);
            footerBuilder.AddAttribute(98, "CssClass", "w-100 p-2 border-top");
            footerBuilder.AddAttribute(99, "ChildContent", (RenderFragment)(layoutBuilder =>
            {
                layoutBuilder.OpenComponent<DxFormLayoutItem>(100);
                layoutBuilder.AddAttribute(101, "CssClass", "");
                layoutBuilder.AddAttribute(102, "ColSpanMd", 6);
                layoutBuilder.AddAttribute(103, "ChildContent", (RenderFragment<object>)(another_context => totalBuilder =>
                {
                    totalBuilder.OpenElement(104, "div");
                    totalBuilder.AddAttribute(105, "class", "d-flex");
                    totalBuilder.AddAttribute(106, "style", " padding-bottom: 0.4rem; padding-left: 0.1rem;");
                    // The cost lookup repeats the header's rule, so header and total always use
                    // the same feature.
                    var feature = _features.Where(x => x.FeatureId == 7).LastOrDefault();
                    var monthlyCost = feature != null ? feature.MonthlyCost : 0m;
                    totalBuilder.AddContent(107, "                        Total monthly amount for ");
                    totalBuilder.AddContent(108, Store.Name);
                    totalBuilder.AddContent(109, " ");
                    // Appends the last name of the last item in the selection list; with no
                    // selection nothing is added.
                    totalBuilder.AddContent(110, _selectedDataItems.Select(x => ((User)x).LastName).ToList().LastOrDefault());
                    totalBuilder.AddContent(111, " is $");
                    // Total is selected users times the per-user cost, for example 3 users at 9.99
                    // gives 29.97.
                    totalBuilder.AddContent(112, Math.Round(_selectedDataItems.Count() * monthlyCost, 2));
                    totalBuilder.CloseElement();
                }));
                layoutBuilder.CloseComponent();
                layoutBuilder.AddMarkupContent(113, "\r\n                ");
                layoutBuilder.OpenComponent<DxFormLayoutItem>(114);
                layoutBuilder.AddAttribute(115, "CssClass", "pt-2");
                layoutBuilder.AddAttribute(116, "ColSpanMd", 6);
                layoutBuilder.AddAttribute(117, "ChildContent", (RenderFragment<object>)(another_context => buttonsBuilder =>
                {
                    buttonsBuilder.OpenElement(118, "div");
                    buttonsBuilder.AddAttribute(119, "class", "d-flex justify-content-end align-items-center");
                    buttonsBuilder.OpenComponent<DxButton>(120);
                    buttonsBuilder.AddAttribute(121, "CssClass", "me-1");
                    buttonsBuilder.AddAttribute(122, "RenderStyle", ButtonRenderStyle.Primary);
                    buttonsBuilder.AddAttribute(123, "Text", "Save");
                    // Save posts the whole current selection for the store; see SaveData.
                    buttonsBuilder.AddAttribute(124, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, SaveData));
                    buttonsBuilder.AddAttribute(125, "Id", "save-popup-button");
                    buttonsBuilder.CloseComponent();
                    buttonsBuilder.AddMarkupContent(126, "\r\n                        ");
                    buttonsBuilder.OpenComponent<DxButton>(127);
                    buttonsBuilder.AddAttribute(128, "RenderStyle", ButtonRenderStyle.Secondary);
                    buttonsBuilder.AddAttribute(129, "Text", "Cancel");
                    // Cancel only hides the popup; the next OpenDlg discards the unsaved selection
                    // by reloading it from the repository.
                    buttonsBuilder.AddAttribute(130, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _isVisible = false; }));
                    buttonsBuilder.CloseComponent();
                    buttonsBuilder.CloseElement();
                }));
                layoutBuilder.CloseComponent();
            }));
            footerBuilder.CloseComponent();
            footerBuilder.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Entry point for showing the dialog; reloads features and assignments on each call, so the
    /// popup reflects current server data.
    /// </summary>
    public async Task OpenDlg(StoreDTO store)
    {
        // The busy flag is set before any await and cleared in finally, so it is reset even when a
        // call throws.
        try
        {
            appState.InProgress = true;
            Store = store;
            // Clearing the search before GetUserList makes _users contain every cached user, so
            // all saved assignments can be found below.
            _searchText = "";
            // The selection is emptied before GetUserList runs because its "***" branch reads the
            // selection.
            _selectedDataItems = new List<User>();
            _users = GetUserList();
            _features = await _featureRepo.GetFeaturesAsync();
            _storeUsers = await _userStoresRepo.GetStoreUsersAsync(Store);

            // With no saved record for the store the selection stays empty; otherwise each user
            // whose Id appears in the saved list is selected, and ids with no cached user are
            // ignored.
            if (_storeUsers != null)
                _selectedDataItems = _users.Where(x => _storeUsers.Users!.Any(y => y == x.Id)).ToList();

            // Becomes visible only after all loads succeed; an ApiException leaves the popup
            // hidden.
            _isVisible = true;
            StateHasChanged();
        }
        catch (ApiException e)
        {
            // Only ApiException is handled here; any other exception propagates to the caller.
            apiExHandler.HandleApiException(e);
        }
        finally
        {
            appState.InProgress = false;
        }
    }

    /// <summary>
    /// Runs on each input event of the search box and reads _searchText, which the text box binding
    /// sets.
    /// </summary>
    private void OnSearchStoresInput()
    {
        _users = GetUserList();
    }

    /// <summary>
    /// Builds the grid rows from the cached users and the current search text, returning a new
    /// collection each time.
    /// </summary>
    private ObservableCollection<User> GetUserList()
    {
        // Get all users
        var userList = _allUsers.Values.ToList();
        if (userList == null) return new ObservableCollection<User>();

        // Filter
        var searchTerm = _searchText.Trim(' ').ToLower();
        // An empty term returns every cached user unfiltered.
        if (!string.IsNullOrEmpty(searchTerm) && !string.IsNullOrWhiteSpace(searchTerm))
            if (searchTerm == "***" && _selectedDataItems.Count() > 0)
            {
                // Matches on Id rather than instance, so the filter still works after _users has
                // been rebuilt.
                userList = userList.Where(x => _selectedDataItems.Select(z => (User)z).ToList().Any(y => y.Id == x.Id)).ToList();
            }
            else
                userList = userList.Where(x =>
                x.FirstName.ToLower().Contains(searchTerm) ||
                x.LastName.ToLower().Contains(searchTerm) ||
                x.Email.ToLower().Contains(searchTerm) ||
                string.Format("{0:###-###-####}", x.PhoneNum).Contains(searchTerm) ||
                x.PhoneNumber.ToString().Contains(searchTerm) ||
                (!string.IsNullOrEmpty(x.JobDescription) && x.JobDescription.ToLower().Contains(searchTerm)) ||
                x.Status.ToLower().Contains(searchTerm)
                ).ToList();

        return new ObservableCollection<User>(userList);
    }

    /// <summary>
    /// Runs once when the component is created, before any OpenDlg call can use the cache.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        try
        {
            appState.InProgress = true;

            // Get available users
            var usersDto = await _userRepo.GetUsersAsync();
            // Users without an Id are skipped; ToDictionary throws ArgumentException on a
            // duplicate Id, which the ApiException catch below does not handle.
            _allUsers = usersDto.Where(x => !string.IsNullOrEmpty(x.Id)).Select(x => new KeyValuePair<string, User>(x.Id!, ConsoleModelConvertor.UserFromDTO(x))).ToDictionary(y => y.Key, y => y.Value);
        }
        catch (ApiException e)
        {
            apiExHandler.HandleApiException(e);
        }
        finally
        {
            appState.InProgress = false;
        }
    }

    /// <summary>
    /// Hides the popup after it closes itself, matching the Cancel button.
    /// </summary>
    private void OnClosed()
    {
        _isVisible = false;
    }

    /// <summary>
    /// Saves the selection as the store's full list of assigned users, replacing what was stored
    /// before.
    /// </summary>
    private async Task SaveData()
    {
        try
        {
            appState.InProgress = true;

            var storeUsers = new StoreUsersDTO
            {
                StoreKey = Store.StoreKey,
                Users = _selectedDataItems.Select(x => ((User)x).Id).ToList()
            };

            // A false result means the repository reported failure without an ApiException; the
            // popup then stays open so the selection is kept and Save can be pressed again.
            var isSaved = await _userStoresRepo.SaveStoreUsersAsync(storeUsers);
            if (isSaved)
            {
                _isVisible = false;
                StateHasChanged();
            }
            else
            {
                // The message box has a single OK button with an empty callback, so confirming
                // only dismisses it.
                appState.MainLayout.MessageBox("Error", "An error happened while saving store's users.",
                    new List<MessageBoxButtonArgs>()
                    {
                        new MessageBoxButtonArgs()
                        {
                            Caption = "OK",
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                    }, showCloseButton: true
                );
            }
        }
        catch (ApiException e)
        {
            // API errors go to the shared handler; the popup stays open with the selection
            // unchanged.
            apiExHandler.HandleApiException(e);
        }
        finally
        {
            // Clears the busy flag on success, failure and exception alike.
            appState.InProgress = false;
        }
    }
}
