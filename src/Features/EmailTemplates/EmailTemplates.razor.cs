/*
 * Runs the routed, authorization-protected page that lists email templates for the signed-in
 * user's brand and lets the user filter them and add new ones. On initialization, the user's
 * permissions set the scope flags that go to every template query. The active templates are then
 * loaded and stored as a snapshot, and the tag, type and keyword lists for a blank template are
 * fetched. The Active, Deleted and All buttons, the name box and the tag box all lead to
 * FilterTemplatesAsync, which rebuilds _emailTemplates from the snapshot or from a deleted or all
 * list fetched on first use. That collection feeds both the list component and the add/edit popup,
 * and closing the popup reloads the active set while the loading steps raise the InProgress flag.
 */
using System.Collections.ObjectModel;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Models.EmailTemplates;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.EmailTemplates;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.Extensions.Configuration;
using Microsoft.JSInterop;

namespace App_ConsoleDx.Features.EmailTemplates;

/// <summary>
/// The class-level attribute requires an authenticated user, and the AuthorizeView drawn in
/// BuildRenderTree checks the role string given in Roles before showing the content. Users who fail
/// that check see NotAuth instead.
/// </summary>
[Authorize]
[Route("/EmailTemplates")]
public class EmailTemplates : LocalizedComponent
{
    [Inject]
    IConfiguration configuration { get; set; } = default!;


    [Inject]

    private IEmailTemplatesRepo _emailTemplateRepo { get; set; }

    [Inject]
    private ApiExceptionHandler apiExHandler { get; set; } = default!;

    [Inject]
    private AppStateService appState { get; set; } = default!;

    [Inject]
    private IJSRuntime JSRuntime { get; set; } = default!;

    /// <summary>
    /// Cache for the Deleted view, filled on the first Deleted click. An empty list counts as not
    /// loaded, so a server result with no deleted templates is requested again on every click.
    /// </summary>
    private IEnumerable<EmailTemplate> _emailTemplatesDelete = new List<EmailTemplate>();
    /// <summary>
    /// Cache for the All view, filled on the first All click in the same way as the deleted cache.
    /// </summary>
    private IEnumerable<EmailTemplate> _emailTemplatesAll = new List<EmailTemplate>();

    /// <summary>
    /// Tags of the user's brand offered by the tag box. GetData and TagsChangedAsync reload it, and
    /// GetData also hands this same reference to _template.Tags.
    /// </summary>
    private IEnumerable<Tag> _tags { get; set; } = new List<Tag>();

    /// <summary>
    /// Tags currently selected in the tag box. When this is non-empty, each view keeps only
    /// templates that carry at least one of them.
    /// </summary>
    private IEnumerable<Tag> _tagValues { get; set; } = new List<Tag>();

    /// <summary>
    /// Text of the name search box, updated as the user types and also passed to EmailTemplateList
    /// as SearchText.
    /// </summary>
    private string _templateName { get; set; } = string.Empty;

    /// <summary>
    /// Template handed to the popup. GetData replaces it with a new instance and fills its type,
    /// keyword and tag lists.
    /// </summary>
    private EmailTemplate _template = new EmailTemplate();

    private IEnumerable<KeyedItemDTO> _keyWords { get; set; } = new List<KeyedItemDTO>();

    private KeyedItemDTO _keyWordsValue { get; set; } = new KeyedItemDTO();

    /// <summary>
    /// Collection currently displayed. FilterTemplatesAsync and the load methods assign a new
    /// collection rather than editing this one, and the popup can also replace it through its
    /// EmailTemplatesChanged callback.
    /// </summary>
    private ObservableCollection<EmailTemplate> _emailTemplates;

    /// <summary>
    /// Snapshot of active templates that the Active view filters. It is set at initialization and
    /// when the popup closes, and filtering only reads it.
    /// </summary>
    private List<EmailTemplate> _emailTemplatesActive;

    /// <summary>
    /// DTOs returned by the initial active query in OnInitializedAsync.
    /// </summary>
    private IEnumerable<EmailTemplateDTO> emailTemplateDTOs;

    /// <summary>
    /// View chosen by the filter buttons. Numbering starts at 1, so Deleted is 2 and All is 3.
    /// </summary>
    private enum TemplateType
    {
        Active = 1,
        Deleted,
        All
    }

    /// <summary>
    /// Scope flags derived from the user's permissions in OnInitializedAsync. _isCorporateOnly and
    /// _ViewAllTemplates go to every template query, while _isNoneCorporate only feeds the
    /// computation of _ViewAllTemplates.
    /// </summary>
    private bool _isNoneCorporate = false;
    private bool _isCorporateOnly = false;
    private bool _ViewAllTemplates = false;
    /// <summary>
    /// Current view, which starts on Active and changes only in FilterTemplatesAsync. It decides
    /// which filter button is drawn as primary and which source the name and tag filters use.
    /// </summary>
    private TemplateType _searchFlag = TemplateType.Active;


    /// <summary>
    /// Builds the page inside an AuthorizeView: a title, a header, the Add button, a filter row
    /// (icon, tag box, name box and three view buttons), the template list and the add/edit popup.
    /// The integers passed to each Open and AddAttribute call are render-tree sequence numbers that
    /// Blazor uses to match elements between renders, so each must stay unique and fixed for its
    /// position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<Microsoft.AspNetCore.Components.Authorization.AuthorizeView>(0);
        __builder.AddAttribute(1, "Roles", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("113"));
        __builder.AddAttribute(2, "Authorized", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((authState) => (__builder2) => {
            __builder2.OpenComponent<Microsoft.AspNetCore.Components.Web.PageTitle>(3);
            __builder2.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.AddContent(5, ((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplates_Page_Title"]);
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\r\n         ");
            __builder2.OpenElement(7, "div");
            __builder2.AddAttribute(8, "class", "col-12 justify-content-start d-flex");
            __builder2.AddAttribute(9, "style", "padding-left: 0");
            __builder2.OpenElement(10, "h3");
            __builder2.AddContent(11, ((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplateHeader"]);
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(12, "\r\n        ");
            __builder2.OpenElement(13, "div");
            __builder2.AddAttribute(14, "class", "col-12 d-flex justify-content-end pe-0");
            __builder2.OpenComponent<DevExpress.Blazor.DxButton>(15);
            __builder2.AddAttribute(16, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyle>(DevExpress.Blazor.ButtonRenderStyle.Primary));
            __builder2.AddAttribute(17, "RenderStyleMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyleMode>(DevExpress.Blazor.ButtonRenderStyleMode.Contained));
            __builder2.AddAttribute(18, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplates_AddTemplates_btn"]));
            // The Add button runs ShowCreateTemplateDialog, which checks a permission before
            // opening the popup.
            __builder2.AddAttribute(19, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, ShowCreateTemplateDialog)));
            __builder2.AddAttribute(20, "Id", "add-email-template-btn");
            __builder2.CloseComponent();
            __builder2.CloseElement();
            __builder2.AddMarkupContent(21, "\r\n        <br>\r\n        ");
            __builder2.OpenComponent<DevExpress.Blazor.DxFormLayout>(22);
            __builder2.AddAttribute(23, "CssClass", "border p-2");
            __builder2.AddAttribute(24, "CaptionPosition", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.CaptionPosition>(DevExpress.Blazor.CaptionPosition.Vertical));
            __builder2.AddAttribute(25, "SizeMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.SizeMode?>(DevExpress.Blazor.SizeMode.Medium));
            __builder2.AddAttribute(26, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment)((__builder3) => {
                __builder3.OpenElement(27, "div");
                __builder3.AddAttribute(28, "class", "row d-flex justify-content-between p-0 w-100");
                __builder3.OpenComponent<DevExpress.Blazor.DxFormLayoutItem>(29);
                __builder3.AddAttribute(30, "Caption", "");
                __builder3.AddAttribute(31, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(1));
                __builder3.AddAttribute(32, "CssClass", "div-email-template-filter-icon mt-0");
                __builder3.AddAttribute(33, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                    __builder4.AddMarkupContent(34, "<img class=\"mt-2 me-4\" src=\"images/filter.svg\" width=\"30\" height=\"30\">");
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(35, "\r\n                ");
                __builder3.OpenComponent<DevExpress.Blazor.DxFormLayoutItem>(36);
                __builder3.AddAttribute(37, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplates_Tag_Label"]));
                __builder3.AddAttribute(38, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(4));
                __builder3.AddAttribute(39, "CssClass", "mt-3");
                __builder3.AddAttribute(40, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                    // Tag box: choosing tags raises ValuesChanged, which stores the selection and
                    // refilters the view. TagsChanged carries the tag texts, including typed
                    // custom ones, to TagsChangedAsync, which may create a new tag on the server.
                    __builder4.OpenComponent<DevExpress.Blazor.DxTagBox<Lib_Common.Shared.Model.Tag, Lib_Common.Shared.Model.Tag>>(41);
                    __builder4.AddAttribute(42, "NullText", (string)((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplates_Filter_By_Tag_plh"]);
                    __builder4.AddAttribute(43, "Data", _tags);
                    __builder4.AddAttribute(44, "AllowCustomTags", true);
                    __builder4.AddAttribute(45, "TextFieldName", "Name");
                    __builder4.AddAttribute(46, "Values", _tagValues);
                    __builder4.AddAttribute(47, "TagsChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.Generic.IEnumerable<string>>(this, async (tags) => await TagsChangedAsync(tags)));
                    __builder4.AddAttribute(48, "ValuesChanged", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<IEnumerable<Tag>>(this, async (tags) => await OnTagValuesChangedAsync(tags)));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(49, "\r\n                    ");
                __builder3.OpenComponent<DevExpress.Blazor.DxFormLayoutItem>(50);
                __builder3.AddAttribute(51, "Caption", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplates_Search_Label"]));
                __builder3.AddAttribute(52, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(4));
                __builder3.AddAttribute(53, "CssClass", "mt-3");
                __builder3.AddAttribute(54, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                    __builder4.OpenComponent<DevExpress.Blazor.DxTextBox>(55);
                    // The oninput handler refilters the current view on each keystroke, and
                    // BindValueMode.OnInput updates _templateName while the user types rather than
                    // only when the box loses focus.
                    __builder4.AddAttribute(56, "oninput", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.ChangeEventArgs>(this,
                        () => FilterTemplatesAsync(_searchFlag)));
                    __builder4.AddAttribute(57, "BindValueMode", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.BindValueMode>(DevExpress.Blazor.BindValueMode.OnInput));
                    __builder4.AddAttribute(58, "NullText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplates_Filter_By_Name_plh"]));
                    __builder4.AddAttribute(59, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_templateName));
                    __builder4.AddAttribute(60, "TextChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<string>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<string>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _templateName = __value, _templateName))));
                    __builder4.AddAttribute(61, "TextExpression", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Linq.Expressions.Expression<System.Func<string>>>(() => _templateName));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.AddMarkupContent(62, "\r\n                ");
                __builder3.OpenComponent<DevExpress.Blazor.DxFormLayoutItem>(63);
                __builder3.AddAttribute(64, "Caption", "");
                __builder3.AddAttribute(65, "ColSpanMd", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int>(3));
                __builder3.AddAttribute(66, "CssClass", "w-auto p-0 d-flex justify-content-end");
                __builder3.AddAttribute(67, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<object>)((context) => (__builder4) => {
                    __builder4.OpenComponent<DevExpress.Blazor.DxButton>(68);
                    // Each of the three view buttons is drawn as primary only when its type equals
                    // _searchFlag, so exactly one of them is highlighted at a time.
                    __builder4.AddAttribute(69, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyle>(_searchFlag == TemplateType.Active ? ButtonRenderStyle.Primary : ButtonRenderStyle.Secondary));
                    __builder4.AddAttribute(70, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplate_Filter_Active_btn"]));
                    __builder4.AddAttribute(71, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await FilterTemplatesAsync(TemplateType.Active))));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(72, "\r\n                    ");
                    __builder4.OpenComponent<DevExpress.Blazor.DxButton>(73);
                    __builder4.AddAttribute(74, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyle>(_searchFlag == TemplateType.Deleted ? ButtonRenderStyle.Primary : ButtonRenderStyle.Secondary));
                    __builder4.AddAttribute(75, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplate_Filter_Deleted_btn"]));
                    __builder4.AddAttribute(76, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await FilterTemplatesAsync(TemplateType.Deleted))));
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(77, "\r\n                    ");
                    __builder4.OpenComponent<DevExpress.Blazor.DxButton>(78);
                    __builder4.AddAttribute(79, "RenderStyle", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<DevExpress.Blazor.ButtonRenderStyle>(_searchFlag == TemplateType.All ? ButtonRenderStyle.Primary : ButtonRenderStyle.Secondary));
                    __builder4.AddAttribute(80, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(((Microsoft.Extensions.Localization.IStringLocalizer)ResourceLocalizer)["EmailTemplate_Filter_All_btn"]));
                    __builder4.AddAttribute(81, "Click", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<Microsoft.AspNetCore.Components.Web.MouseEventArgs>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, async () => await FilterTemplatesAsync(TemplateType.All))));
                    __builder4.CloseComponent();
                }
                ));
                __builder3.CloseComponent();
                __builder3.CloseElement();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(82, "\r\n        <br>\r\n        ");
            // The list and the popup both receive the current _emailTemplates. Because filtering
            // assigns a new collection, each render passes them the latest one.
            __builder2.OpenComponent<EmailTemplateList>(83);
            __builder2.AddAttribute(84, "Templates", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.ObjectModel.ObservableCollection<App_ConsoleDx.Models.EmailTemplates.EmailTemplate>>(_emailTemplates));
            __builder2.AddAttribute(85, "SearchText", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(_templateName));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(86, "\r\n        ");
            // _addTemplateVisible drives whether the popup is shown. Its visibility callback goes
            // to PopupVisibilityChanged, which hides the popup and reloads the active templates.
            __builder2.OpenComponent<AddEditTemplatePopUp>(87);
            __builder2.AddAttribute(88, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<bool>(_addTemplateVisible));
            __builder2.AddAttribute(89, "Template", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<App_ConsoleDx.Models.EmailTemplates.EmailTemplate>(_template));
            __builder2.AddAttribute(90, "OnVisiblityChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<bool>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<bool>(this, PopupVisibilityChanged)));
            __builder2.AddAttribute(91, "EmailTemplates", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<System.Collections.ObjectModel.ObservableCollection<App_ConsoleDx.Models.EmailTemplates.EmailTemplate>>(_emailTemplates));
            // Two-way binding: when the popup raises EmailTemplatesChanged, the collection it
            // sends replaces _emailTemplates on this page.
            __builder2.AddAttribute(92, "EmailTemplatesChanged", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.EventCallback<System.Collections.ObjectModel.ObservableCollection<App_ConsoleDx.Models.EmailTemplates.EmailTemplate>>>(Microsoft.AspNetCore.Components.EventCallback.Factory.Create<System.Collections.ObjectModel.ObservableCollection<App_ConsoleDx.Models.EmailTemplates.EmailTemplate>>(this, global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.CreateInferredEventCallback(this, __value => _emailTemplates = __value, _emailTemplates))));
            __builder2.CloseComponent();
        }
    ));
        // Users who fail the role check see only the NotAuth component.
        __builder.AddAttribute(93, "NotAuthorized", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Authorization.AuthenticationState>)((authState) => (__builder2) => {
            __builder2.OpenComponent<App_ConsoleDx.Auth.NotAuth>(94);
            __builder2.CloseComponent();
        }
    ));
__builder.CloseComponent();
}
/// <summary>
/// Set to true only by ShowCreateTemplateDialog and to false only by PopupVisibilityChanged.
/// </summary>
private bool _addTemplateVisible { get; set; }

/// <summary>
/// Loads the page once. It derives the scope flags, fetches the active templates, stores the
/// snapshot used by the Active view and prepares a blank template. An ApiException goes to the
/// shared handler, and the fields keep whatever was assigned before the failure.
/// </summary>
protected override async Task OnInitializedAsync()
{
    appState.InProgress = true;
    try
    {
        // Admins get both the corporate-only flag and the view-all flag without any permission
        // check, and _isNoneCorporate stays false for them.
        if (appState.User.IsAdmin)
        {
            _isCorporateOnly = true;
            _ViewAllTemplates = true;
        }
        else
        {
            // Other users get view-all only when they hold both permission codes. For example, a
            // user with "141" but not "140" gets _isCorporateOnly true and _ViewAllTemplates
            // false, while a user with only "140" gets both flags false.
            _isCorporateOnly = appState.User.HasPermissionByCode("141");
            _isNoneCorporate = appState.User.HasPermissionByCode("140");

            _ViewAllTemplates = _isCorporateOnly && _isNoneCorporate ? true : false;
        }

        // Only active templates are requested here. The deleted and all lists are fetched later,
        // when their buttons are first clicked.
        emailTemplateDTOs = await _emailTemplateRepo.FilterActiveTemplatesAsync(appState?.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);

        _emailTemplates = GetTemplates(emailTemplateDTOs);

        // The snapshot is taken from the converted list, and FilterTemplatesAsync later rebuilds
        // _emailTemplates from it without another server call.
        _emailTemplatesActive = DeepCopy.CloneJson(_emailTemplates.ToList());
        // GetData lowers InProgress in its own finally block, so the flag is already false when it
        // returns.
        await GetData();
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
/// Opens the add popup only for users holding permission code "122". Other users get a warning
/// message box with a single Close button, and nothing is loaded.
/// </summary>
public async Task ShowCreateTemplateDialog()
{
    appState.InProgress = true;
    if (!appState.User.HasPermissionByCode("122"))
    {
        appState.MainLayout.MessageBox("Warning", ResourceLocalizer["Msg_HigherPermissionLevelRequired"], new List<MessageBoxButtonArgs>
        {
            new MessageBoxButtonArgs()
            {
                Caption = ResourceLocalizer["Close"],
                IsPrimary = true,
                Callback = EventCallback.Empty
            }
        }, true);
        appState.InProgress = false;
        return;
    }
    // The new blank _template and the current tags, types and keywords are loaded before the popup
    // is made visible, so each opening starts from an empty template.
    await GetData();
    _addTemplateVisible = true;
    StateHasChanged();
    appState.InProgress = false;
}


#region Tag Input
/// <summary>
/// Handles the tag box's list of texts and treats only the last entry as a possible new tag. If no
/// tag in _tags has exactly that name (the comparison is case-sensitive), a tag is created for the
/// user's brand with the current local time. An empty list, a name that already exists or a result
/// of zero or less leaves the tags and the selection unchanged.
/// </summary>
private async Task TagsChangedAsync(IEnumerable<string> newTags)
{
    try
    {
        AppState.InProgress = true;
        string customTag = newTags.LastOrDefault();
        if (!string.IsNullOrEmpty(customTag))
        {
            var existTag = _tags?.FirstOrDefault(t => t.Name == customTag);
            if (existTag == null)
            {
                // BrandId must be a GUID string here, because Guid.Parse throws otherwise and only
                // ApiException is caught below.
                var newTag = new Tag()
                {
                    BrandId = Guid.Parse(appState.User.Brand.BrandId),
                    CreationTime = DateTime.Now,
                    Name = customTag
                };
                var createTag = await _emailTemplateRepo.CreateTagAsync(newTag);
                if (createTag > 0)
                {
                    // The tag list is reloaded only when the repository returns a value above
                    // zero, so the tag box then offers the new tag.
                    _tags = await _emailTemplateRepo.GetTagsAsync(appState?.User?.Brand?.BrandId);
                    var tags = new List<Tag> { newTag };
                    // Passing a list that holds only newTag replaces any earlier selection, so
                    // after creating a tag the view is filtered by that tag alone.
                    await OnTagValuesChangedAsync(tags);
                }
            }
        }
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
#endregion Tag Input

/// <summary>
/// Closing the popup reloads active templates from the server into _emailTemplates and the active
/// snapshot, and empties the all cache so the next All click asks the server again. The name and
/// tag filters and _searchFlag are not reapplied here, and the deleted cache is left as it is.
/// </summary>
private async Task PopupVisibilityChanged()
{
    appState.InProgress = true;
    _addTemplateVisible = false;
    // This local variable shadows the field of the same name, so the field keeps the result from
    // initialization.
    var emailTemplateDTOs = await _emailTemplateRepo.FilterActiveTemplatesAsync(appState?.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);

    _emailTemplates = GetTemplates(emailTemplateDTOs);
    _emailTemplatesActive = DeepCopy.CloneJson(_emailTemplates.ToList());
    _emailTemplatesAll = new List<EmailTemplate>();
    StateHasChanged();
    appState.InProgress = false;
}

/// <summary>
/// Rebuilds _emailTemplates for the chosen view: it records the view in _searchFlag, filters the
/// source list by name and then, when tags are selected, by tag. It does not call StateHasChanged
/// itself. When it runs from a button or input EventCallback, Blazor re-renders afterward, and
/// OnTagValuesChangedAsync calls StateHasChanged explicitly.
/// </summary>
private async Task FilterTemplatesAsync(TemplateType searchType)
{
    _searchFlag = searchType;
    switch (searchType)
    {
        case TemplateType.Active:
            {
                // Active results always come from the snapshot taken in OnInitializedAsync and
                // refreshed when the popup closes, not from the server. Name matching is
                // case-insensitive substring: with _templateName
                // "COME", a template named "Welcome" matches. An empty search text matches every
                // name, because Contains("") is true.
                _emailTemplates = new ObservableCollection<EmailTemplate>(_emailTemplatesActive.Where(x => x.IsDeleted is false && x.Name.ToLower().Contains(_templateName.ToLower())));

                // Keeps a template when any of its TemplateTags has a TagId among the selected
                // tags' Ids. With selected Ids {3, 7}, a template tagged {7, 9} stays and one
                // tagged {5} is dropped. A template whose TemplateTags is null yields null, which
                // does not equal true, so it is dropped as well.
                if (_tagValues != null && _tagValues.Any())
                {
                    _emailTemplates = new ObservableCollection<EmailTemplate>(_emailTemplates.Where(x => x.TemplateTags?.Any(tag => _tagValues.Select(y => y.Id).Contains(tag.TagId)) == true));
                }
            }
            break;

        case TemplateType.Deleted:
            {
                // The deleted list is fetched only when the cache is empty. A failed fetch returns
                // an empty list, so the next Deleted click asks the server again.
                if (_emailTemplatesDelete.Count() == 0)
                    _emailTemplatesDelete = await GetDeletedEmailTemplatesAsync();

                // Uses the same case-insensitive name match as the Active view, but keeps only
                // entries marked as deleted.
                _emailTemplates = new ObservableCollection<EmailTemplate>(_emailTemplatesDelete.Where(x => x.IsDeleted is true && x.Name.ToLower().Contains(_templateName.ToLower())));

                if (_tagValues != null && _tagValues.Any())
                {
                    _emailTemplates = new ObservableCollection<EmailTemplate>(_emailTemplates.Where(x => x.TemplateTags?.Any(tag => _tagValues.Select(y => y.Id).Contains(tag.TagId)) == true));
                }
            }
            break;

        case TemplateType.All:
            {
                // Cached like the deleted list, but this branch applies no IsDeleted check, so
                // every entry the query returned can be shown.
                if (_emailTemplatesAll.Count() == 0)
                    _emailTemplatesAll = await GetAllTemplatesAsync();

                _emailTemplates = new ObservableCollection<EmailTemplate>(_emailTemplatesAll.Where(x => x.Name.ToLower().Contains(_templateName.ToLower())));

                if (_tagValues != null && _tagValues.Any())
                {
                    _emailTemplates = new ObservableCollection<EmailTemplate>(_emailTemplates.Where(x => x.TemplateTags?.Any(tag => _tagValues.Select(y => y.Id).Contains(tag.TagId)) == true));
                }
            }
            break;
    }
}

/// <summary>
/// Stores the new tag selection and refilters the current view. It then calls StateHasChanged, so
/// the list updates even when this method is reached through TagsChangedAsync rather than from the
/// tag box.
/// </summary>
private async Task OnTagValuesChangedAsync(IEnumerable<Tag> values)
{
    _tagValues = values;
    await FilterTemplatesAsync(_searchFlag);
    StateHasChanged();
}

/// <summary>
/// Fetches the list for the All view using the same brand and scope flags as the other queries. On
/// ApiException it calls the handler and returns an empty collection, which FilterTemplatesAsync
/// treats as not yet loaded.
/// </summary>
private async Task<ObservableCollection<EmailTemplate>> GetAllTemplatesAsync()
{
    try
    {
        appState.InProgress = true;
        var emailTemplateDTOs = await _emailTemplateRepo.GetTemplatesAsync(appState?.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);

        return GetTemplates(emailTemplateDTOs);
    }
    catch (ApiException ex)
    {
        apiExHandler.HandleApiException(ex);
        return new ObservableCollection<EmailTemplate>();
    }
    finally
    {
        AppState.InProgress = false;
    }
}

/// <summary>
/// Fetches the list for the Deleted view. A failure is handled as in GetAllTemplatesAsync, by
/// returning an empty collection that leaves the cache to be filled on the next click.
/// </summary>
private async Task<ObservableCollection<EmailTemplate>> GetDeletedEmailTemplatesAsync()
{
    try
    {
        appState.InProgress = true;
        var emailTemplateDTOs = await _emailTemplateRepo.FilterDeletedTemplatesAsync(appState?.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);

        return GetTemplates(emailTemplateDTOs);
    }
    catch (ApiException ex)
    {
        apiExHandler.HandleApiException(ex);
        return new ObservableCollection<EmailTemplate>();
    }
    finally
    {
        AppState.InProgress = false;
    }
}
/// <summary>
/// Prepares a blank template for the popup: it creates a new EmailTemplate, loads the brand's tags
/// into _tags, loads types and keywords for the current culture, and points _template.Tags at the
/// same list as _tags. If a call throws an ApiException, the later assignments are skipped and the
/// new template keeps only the lists loaded before the failure.
/// </summary>
private async Task GetData()
{
    appState.InProgress = true;
    try
    {
        _template = new EmailTemplate();
        _tags = await _emailTemplateRepo.GetTagsAsync(appState?.User?.Brand?.BrandId);
        _template.Types = await _emailTemplateRepo.GetTypesAsync(appState?.Culture);
        _template.KeyWords = await _emailTemplateRepo.GetKeyWordsAsync(appState?.Culture);
        _template.Tags = _tags;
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
/// Converts the DTOs into the display model for the current culture and wraps them in an
/// ObservableCollection, the type that the list and the popup bind to.
/// </summary>
private ObservableCollection<EmailTemplate> GetTemplates(IEnumerable<EmailTemplateDTO> emailTemplates)
{
    return new ObservableCollection<EmailTemplate>(EmailTemplateModelsConvertor.DtoToEmailTemplate(emailTemplates, appState?.Culture));
}

}
