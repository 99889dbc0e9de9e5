/*
 * Blazor component listing email templates in a DevExpress grid, with per-row context menus to
 * view, clone, edit, delete or recover a template. Clicking a row's icon stores that row's id in
 * _editEntityId and opens one of two menus; the chosen item goes through CtxtMIClick to a
 * confirmation method that checks the user's permission codes and either shows a view or edit
 * popup, asks for confirmation, or warns. Confirmed clone, delete and recover actions run in
 * TemplateCallBackEvent against IEmailTemplatesRepo. Each handler then reloads Templates through
 * FilterActiveTemplatesAsync, so the grid always shows the repo's current list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.Localization;
using App_ConsoleDx.Auth;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Models.EmailTemplates;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace App_ConsoleDx.Features.EmailTemplates
{
    /// <summary>
    /// The class-level attribute needs only an authenticated user; role and permission checks
    /// happen inside BuildRenderTree and in each confirmation method.
    /// </summary>
    [Authorize]
    public class EmailTemplateList : LocalizedComponent
    {
        /// <summary>
        /// Repository that filters, deletes, recovers and clones templates and supplies the types,
        /// keywords and tags used by the edit popup.
        /// </summary>
        [Inject]
        private IEmailTemplatesRepo _emailTemplateRepo { get; set; }
        /// <summary>
        /// Shared state supplying the current user, their brand, culture, the main layout used for
        /// message boxes and the InProgress flag.
        /// </summary>
        [Inject]
        private AppStateService appState { get; set; }

        /// <summary>
        /// Id of the row whose context-menu icon was last clicked; every menu action and repo call
        /// uses it rather than receiving an id from the menu.
        /// </summary>
        int _editEntityId = 0;
        /// <summary>
        /// Captured when the grid is rendered, so it is set only once Templates has been non-null
        /// for a render; used for rows that are not deleted.
        /// </summary>
        DxContextMenu? _contextMenu { get; set; }
        /// <summary>
        /// Menu holding only the Recover item, shown instead of _contextMenu when the clicked
        /// template has IsDeleted set.
        /// </summary>
        DxContextMenu? _contextMenuDelTempl { get; set; }

        /// <summary>
        /// Template shared by the edit and view popups; the confirmation methods and OnEditTemplate
        /// reassign it before a popup is shown.
        /// </summary>
        private EmailTemplate _template { get; set; } = new EmailTemplate();
        /// <summary>
        /// Grid data source; the handlers replace it with a new collection after each reload rather
        /// than changing its items.
        /// </summary>
        [Parameter]
        public ObservableCollection<EmailTemplate> Templates { get; set; } = new ObservableCollection<EmailTemplate>();
        /// <summary>
        /// Text highlighted inside the Name column cells; an empty value is passed to UIHelper
        /// unchanged.
        /// </summary>
        [Parameter]
        public string SearchText { get; set; } = string.Empty;

        private bool _IsCorporateVal { get; set; }

        /// <summary>
        /// Filter flags passed to FilterActiveTemplatesAsync on every reload; they are recomputed
        /// from the user's rights just before each call.
        /// </summary>
        private bool _isCorporateOnly { get; set; }
        private bool _ViewAllTemplates { get; set; }

        /// <summary>
        /// Wraps all output in an AuthorizeView so that only users in role "113" get the grid and
        /// popups; everyone else sees the NotAuth component.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<AuthorizeView>(0);
            builder.AddAttribute(1, "Roles", "113");
            // The authentication state is ignored; the fragment simply renders the authorized
            // content into the builder it is given.
            builder.AddAttribute(2, "Authorized", (RenderFragment<AuthenticationState>)(authState => content => BuildAuthorizedContent(content)));
            builder.AddAttribute(3, "NotAuthorized", (RenderFragment<AuthenticationState>)(authState => content =>
            {
                content.OpenComponent<NotAuth>(0);
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders the two context menus and the grid only when Templates is non-null; the edit and
        /// view popups are rendered in either case.
        /// </summary>
        private void BuildAuthorizedContent(RenderTreeBuilder builder)
        {
            if (Templates != null)
            {
                // Both menus send clicks to the same handler, which works out the action from the
                // item's Name and the target from _editEntityId.
                builder.OpenComponent<DxContextMenu>(0);
                builder.AddAttribute(1, "ItemClick", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, CtxtMIClick));
                builder.AddAttribute(2, "Items", (RenderFragment)(items =>
                {
                    // The names are lowercased in CtxtMIClick, so "View" matches the "view" case;
                    // the last argument is a resource key for the visible text.
                    AddContextMenuItem(items, 0, "View", "View");
                    AddContextMenuItem(items, 1, "Clone", "Copy");
                    AddContextMenuItem(items, 2, "Edit", "Edit");
                    AddContextMenuItem(items, 3, "Delete", "Delete");
                }));
                // Reference capture lets ShowContextMenu open this menu at the mouse position
                // later.
                builder.AddComponentReferenceCapture(3, value => _contextMenu = (DxContextMenu)value);
                builder.CloseComponent();

                builder.OpenComponent<DxContextMenu>(4);
                builder.AddAttribute(5, "ItemClick", EventCallback.Factory.Create<ContextMenuItemClickEventArgs>(this, CtxtMIClick));
                builder.AddAttribute(6, "Items", (RenderFragment)(items =>
                {
                    AddContextMenuItem(items, 0, "Recover", "EmailTemplate_Action_Recover");
                }));
                builder.AddComponentReferenceCapture(7, value => _contextMenuDelTempl = (DxContextMenu)value);
                builder.CloseComponent();

                // Grid with multiple selection, popup edit form, sorting and a pager that starts
                // at 50 rows with a selector for 5 to 100 or all rows.
                builder.OpenComponent<DxGrid>(8);
                builder.AddAttribute(9, "Data", Templates);
                builder.AddAttribute(10, "SelectionMode", GridSelectionMode.Multiple);
                builder.AddAttribute(11, "EditMode", GridEditMode.PopupEditForm);
                builder.AddAttribute(12, "CssClass", "grd grid-email-template-list");
                builder.AddAttribute(13, "PopupEditFormCssClass", "pw-1000");
                builder.AddAttribute(14, "PageSizeSelectorVisible", true);
                builder.AddAttribute(15, "PagerPosition", GridPagerPosition.Bottom);
                builder.AddAttribute(16, "PageSize", 50);
                builder.AddAttribute(17, "PageSizeSelectorItems", (IReadOnlyList<int>)new int[] { 5, 10, 20, 50, 100 });
                builder.AddAttribute(18, "PageSizeSelectorAllRowsItemVisible", true);
                builder.AddAttribute(19, "PagerSwitchToInputBoxButtonCount", 5);
                builder.AddAttribute(20, "PagerVisibleNumericButtonCount", 5);
                builder.AddAttribute(21, "AllowSort", true);
                // The columns fragment has its own builder, so its sequence numbers restart at 0
                // independently of the outer grid attributes.
                builder.AddAttribute(22, "Columns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<DxGridDataColumn>(0);
                    columns.AddAttribute(1, "FieldName", "Name");
                    columns.AddAttribute(2, "Caption", (string)ResourceLocalizer["EmailTemplate_Name_Label"]);
                    // Casts the cell value to string and passes an empty string when it is null or
                    // not a string, so the highlighter always receives text.
                    columns.AddAttribute(3, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(_emailCtxt => cell =>
                    {
                        var displayValue = _emailCtxt.Value as string;
                        // The result is emitted as raw markup so the highlighting tags from
                        // UIHelper are rendered instead of escaped.
                        cell.AddContent(0, (MarkupString)UIHelper.HighlightSearchText(displayValue ?? String.Empty, SearchText));
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<DxGridDataColumn>(4);
                    columns.AddAttribute(5, "FieldName", "TemplateType");
                    columns.AddAttribute(6, "Caption", (string)ResourceLocalizer["EmailTemplate_Type_Label"]);
                    columns.CloseComponent();

                    columns.OpenComponent<DxGridDataColumn>(7);
                    columns.AddAttribute(8, "FieldName", "TemplateTagNames");
                    columns.AddAttribute(9, "Caption", (string)ResourceLocalizer["EmailTemplate_Tags_Label"]);
                    columns.CloseComponent();

                    // The Id column shows no id: each cell is a clickable icon that opens the
                    // context menu for that row.
                    columns.OpenComponent<DxGridDataColumn>(10);
                    columns.AddAttribute(11, "FieldName", "Id");
                    columns.AddAttribute(12, "Width", "50px");
                    columns.AddAttribute(13, "MinWidth", 30);
                    columns.AddAttribute(14, "TextAlignment", GridTextAlignment.Center);
                    columns.AddAttribute(15, "CellDisplayTemplate", (RenderFragment<GridDataColumnCellDisplayTemplateContext>)(context => cell =>
                    {
                        cell.OpenElement(0, "span");
                        cell.AddAttribute(1, "class", "icon-more-horiz");
                        // The cell value is unboxed with a direct int cast, so the Id field must
                        // hold an int for the menu to open.
                        cell.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => ShowContextMenu(e, (int)context.Value)));
                        cell.CloseElement();
                    }));
                    // Replaces the header caption with an empty span so the narrow icon column has
                    // no title.
                    columns.AddAttribute(16, "HeaderCaptionTemplate", (RenderFragment<GridColumnHeaderCaptionTemplateContext>)(context => header =>
                    {
                        header.AddMarkupContent(0, "<span></span>");
                    }));
                    columns.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Edit popup; Visible follows _editTemplateVisible, and closing it calls
            // PopupVisibilityChanged, which hides it and reloads the list.
            builder.OpenComponent<AddEditTemplatePopUp>(23);
            builder.AddAttribute(24, "Visible", _editTemplateVisible);
            builder.AddAttribute(25, "Template", _template);
            builder.AddAttribute(26, "OnVisiblityChanged", EventCallback.Factory.Create<bool>(this, PopupVisibilityChanged));
            // The popup reports the template it wants edited back here, where OnEditTemplate loads
            // types, keywords, tags and localized fields into it.
            builder.AddAttribute(27, "OnEditTemplate", EventCallback.Factory.Create<EmailTemplate>(this, OnEditTemplate));
            builder.AddAttribute(28, "IsEditeMode", _isEditMode);
            builder.CloseComponent();

            // Read-only popup showing the same _template; its closing only clears _viewTemplate
            // and does not reload data.
            builder.OpenComponent<ViewEmailTemplate>(29);
            builder.AddAttribute(30, "Template", _template);
            builder.AddAttribute(31, "OnVisiblityChanged", EventCallback.Factory.Create<bool>(this, ViewTemplateVisibilityChanged));
            builder.AddAttribute(32, "Visible", _viewTemplate);
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds one menu item inside its own region so the fixed inner sequence numbers 0 to 3 do
        /// not collide between items; every item gets the same icon class.
        /// </summary>
        private void AddContextMenuItem(RenderTreeBuilder builder, int sequence, string name, string textKey)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<DxContextMenuItem>(0);
            builder.AddAttribute(1, "Name", name);
            builder.AddAttribute(2, "Text", (string)ResourceLocalizer[textKey]);
            builder.AddAttribute(3, "IconCssClass", "menu-icon-delete menu-icon");
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Records the id first, then opens the menu matching the row's deleted state; an id not
        /// present in Templates opens no menu but still leaves _editEntityId changed.
        /// </summary>
        private async void ShowContextMenu(MouseEventArgs e, int id)
        {
            _editEntityId = id;

            var template = Templates.FirstOrDefault(x => x.Id == id);
            if (template == null)
            {
                return;
            }
            // Deleted rows offer only Recover, other rows offer View, Clone, Edit and Delete.
            if (template.IsDeleted)
            {
                await _contextMenuDelTempl.ShowAsync(e);
            }
            else
            {
                await _contextMenu.ShowAsync(e);
            }
        }

        private bool _isVisible { get; set; } = false;
        private bool _editTemplateVisible { get; set; } = false;
        private bool _viewTemplate { get; set; } = false;
        private bool _isEditMode = false;

        /// <summary>
        /// Runs when the edit popup reports a visibility change: hides it, recomputes the filter
        /// flags and reloads the templates.
        /// </summary>
        private async Task PopupVisibilityChanged()
        {
            _editTemplateVisible = false;

            // Admins see everything. Otherwise code 141 alone gives corporate-only, and view-all
            // needs both 141 and 140; for example a user with 141 but not 140 gets true and false.
            if (appState.User.IsAdmin)
            {
                _isCorporateOnly = true;
                _ViewAllTemplates = true;
            }
            else
            {
                _isCorporateOnly = appState.User.HasPermissionByCode("141");

                _ViewAllTemplates = _isCorporateOnly && appState.User.HasPermissionByCode("140") == true ? true : false;
            }
            // Brand id may be null when the user has no brand; it is passed to the repo as is.
            var templates = await _emailTemplateRepo.FilterActiveTemplatesAsync(appState.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);
            (Templates) = GetTemlates(templates);
            // Needed because the new collection is assigned outside the normal render cycle of an
            // event with no return value to the grid.
            StateHasChanged();
        }

        /// <summary>
        /// Only hides the view popup; unlike the edit popup, closing it triggers no reload.
        /// </summary>
        private void ViewTemplateVisibilityChanged()
        {
            _viewTemplate = false;
        }

        /// <summary>
        /// Dispatches the clicked item to its confirmation method, then reloads the list. The
        /// confirmation methods return before the user answers any dialog, so this reload happens
        /// right after the dialog opens; confirmed actions reload again in TemplateCallBackEvent.
        /// </summary>
        private async Task CtxtMIClick(ContextMenuItemClickEventArgs args)
        {
            // Item names are lowercased before matching; an unknown name runs no action but still
            // reloads the list.
            switch (args.ItemInfo.Name.ToLower())
            {
                case "view":
                    ViewTemplateConfirmation(_editEntityId);
                    break;
                case "clone":
                    CloneTemplateConfirmation(_editEntityId);
                    break;
                case "edit":
                    EditTemplateConfirmation(_editEntityId);
                    break;
                case "delete":
                    DeleteTemplateConfirmation(_editEntityId);
                    break;
                case "recover":
                    RecoverTemplateConfirmation(_editEntityId);
                    break;
            }

            // Same flag computation as in PopupVisibilityChanged, so all reload paths use
            // identical filters.
            if (appState.User.IsAdmin)
            {
                _isCorporateOnly = true;
                _ViewAllTemplates = true;
            }
            else
            {
                _isCorporateOnly = appState.User.HasPermissionByCode("141");

                _ViewAllTemplates = _isCorporateOnly && appState.User.HasPermissionByCode("140") == true ? true : false;
            }
            var templates = await _emailTemplateRepo.FilterActiveTemplatesAsync(appState.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);
            (Templates) = GetTemlates(templates);
            StateHasChanged();
        }

        /// <summary>
        /// Opens the view popup when allowed. Admins always pass; other users need code 111 for
        /// corporate-only templates and 116 for the rest.
        /// </summary>
        private void ViewTemplateConfirmation(int id)
        {
            var template = Templates.FirstOrDefault(x => x.Id == id);
            if (template == null)
            {
                return;
            }
            // Each confirmation method starts from false, so a non-admin is allowed only by the
            // one permission code that matches the template's corporate flag.
            bool hasPermission = false;
            if (appState.User.IsAdmin)
            {
                hasPermission = true;
            }
            else
            {
                if (template.IsCorporateOnly)
                    hasPermission = appState.User.HasPermissionByCode("111");
                else
                    hasPermission = appState.User.HasPermissionByCode("116");
            }

            if (hasPermission)
            {
                // _template refers to the same object held in Templates, so the body fields set
                // below are written onto the grid's item.
                _template = template;

                // With null or empty Bodies the field gets the localized no-data text; when Bodies
                // exists but has no en-US entry the result is null instead. For example, a
                // template with only an es-MX body shows null here and the Spanish HTML below.
                _template.EmailBodyHtmlEn = _template.Bodies != null && _template.Bodies.Any() ? _template.Bodies.Where(b => b.GlobalCulture.CultureCode == "en-US").FirstOrDefault()?.Html : ResourceLocalizer["EmailTemplates_View_No_Data"];
                _template.EmailBodyHtmlSp = _template.Bodies != null && _template.Bodies.Any() ? _template.Bodies.Where(b => b.GlobalCulture.CultureCode == "es-MX").FirstOrDefault()?.Html : ResourceLocalizer["EmailTemplates_View_No_Data"];
                _viewTemplate = true;
            }
            else
            {
                // Shown for any denied action: a warning with a single Close button that does
                // nothing further.
                appState.MainLayout.MessageBox("Warning", ResourceLocalizer["Msg_HigherPermissionLevelRequired"],
                new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Close"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, true);
            }
        }

        /// <summary>
        /// Assigns _template before the permission check, so even when the warning is shown
        /// _template already points at the chosen row. Admins pass; others need code 131 for
        /// corporate-only templates and 121 otherwise.
        /// </summary>
        private void EditTemplateConfirmation(int id)
        {
            _template = Templates.FirstOrDefault(x => x.Id == id);
            if (_template == null)
            {
                return;
            }
            bool hasPermission = false;
            if (appState.User.IsAdmin)
            {
                hasPermission = true;
            }
            else
            {
                if (_template.IsCorporateOnly)
                    hasPermission = appState.User.HasPermissionByCode("131");
                else
                    hasPermission = appState.User.HasPermissionByCode("121");
            }
            if (hasPermission)
            {
                // Shows the edit popup, which then calls back into OnEditTemplate with the
                // template to prepare.
                _editTemplateVisible = true;
                StateHasChanged();
            }
            else
            {
                appState.MainLayout.MessageBox("Warning", ResourceLocalizer["Msg_HigherPermissionLevelRequired"],
                new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Close"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, true);
            }
        }

        /// <summary>
        /// Prepares a template for editing: switches the popup to edit mode and fills lookup lists
        /// and per-culture subject and body fields on the given object.
        /// </summary>
        private async Task OnEditTemplate(EmailTemplate emailTemplate)
        {
            _isEditMode = true;
            _template = emailTemplate;
            // Types are loaded first because the next line picks the template's current type from
            // this list by EmailTemplateTypeId; with no match EmailTemplateType becomes null.
            _template.Types = await _emailTemplateRepo.GetTypesAsync(appState?.Culture);
            _template.EmailTemplateType = _template.Types.Where(t => t.Id == _template.EmailTemplateTypeId).FirstOrDefault();
            _template.KeyWords = await _emailTemplateRepo.GetKeyWordsAsync(appState?.Culture);
            _template.Tags = await _emailTemplateRepo.GetTagsAsync(appState?.User?.Brand?.BrandId);
            // Subject holds a JSON array of LocalizedText, deserialized once for each of the en-US
            // and es-MX values.
            _template.SubjectEn = Localizer.Localize(Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<LocalizedText>>(_template.Subject), "en-US");
            _template.SubjectSp = Localizer.Localize(Newtonsoft.Json.JsonConvert.DeserializeObject<IEnumerable<LocalizedText>>(_template.Subject), "es-MX");
            // TemplateTagNames is split on commas, and tags are matched by exact name against
            // those pieces; for example "A,B" selects tags named "A" and "B".
            var tagsNames = _template.TemplateTagNames.Split(",");
            // Tags must already be loaded (above) for this filter to find anything.
            _template.SelectedTags = _template.Tags.Where(t => tagsNames.Contains(t.Name));

            // Design JSON and HTML for each culture come from the body whose culture code matches;
            // with no bodies, or no body for that culture, the field is null.
            _template.EmailBodyDesignEn = _template.Bodies != null && _template.Bodies.Any() ? _template.Bodies.Where(t => t.GlobalCulture.CultureCode == "en-US").FirstOrDefault()?.Json : null;
            _template.EmailBodyDesignSp = _template.Bodies != null && _template.Bodies.Any() ? _template.Bodies.Where(t => t.GlobalCulture.CultureCode == "es-MX").FirstOrDefault()?.Json : null;

            _template.EmailBodyHtmlEn = _template.Bodies != null && _template.Bodies.Any() ? _template.Bodies.Where(t => t.GlobalCulture.CultureCode == "en-US").FirstOrDefault()?.Html : null;
            _template.EmailBodyHtmlSp = _template.Bodies != null && _template.Bodies.Any() ? _template.Bodies.Where(t => t.GlobalCulture.CultureCode == "es-MX").FirstOrDefault()?.Html : null;
        }

        /// <summary>
        /// Admins pass; others need code 125 for corporate-only templates and 128 otherwise. On
        /// success the in-memory template is prepared and a confirmation dialog is shown.
        /// </summary>
        private void CloneTemplateConfirmation(int id)
        {
            var template = Templates.FirstOrDefault(x => x.Id == id);
            if (template == null)
            {
                return;
            }
            bool hasPermission = false;
            if (appState.User.IsAdmin)
            {
                hasPermission = true;
            }
            else
            {
                if (template.IsCorporateOnly)
                    hasPermission = appState.User.HasPermissionByCode("125");
                else
                    hasPermission = appState.User.HasPermissionByCode("128");
            }
            if (hasPermission)
            {
                // Resets the id and renames the template in the object held by Templates; the repo
                // clone call later uses _editEntityId, which still holds the original id.
                template.Id = 0;
                // The resource string is used as a format pattern with the old name as argument
                // {0}.
                template.Name = string.Format(ResourceLocalizer["EmailTemplate_Clone_template_name_prefix"], template.Name);

                // reset tag ids for cloning
                var tTags = new List<Lib_Common.Shared.Model.EmailTemplates.TemplateTag>();
                // Each tag is zeroed and gathered into a new list that replaces TemplateTags; the
                // tag objects themselves are the same instances, now with Id 0.
                foreach (var tag in template.TemplateTags)
                {
                    tag.Id = 0;
                    tTags.Add(tag);
                }
                template.TemplateTags = tTags;

                // Yes runs TemplateCallBackEvent with "copy"; No is the primary button and closes
                // the dialog with no action.
                appState.MainLayout.MessageBox("Confirmation", ResourceLocalizer["EmailTemplate_Msg_CloneConfirm"],
                new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Yes"],
                            IsPrimary = false,
                            Callback = EventCallback.Factory.Create(this, x => { TemplateCallBackEvent("copy"); })
                        },
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["No"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, true);
            }
            else
            {
                appState.MainLayout.MessageBox("Warning", ResourceLocalizer["Msg_HigherPermissionLevelRequired"],
                new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Close"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, true);
            }
        }

        /// <summary>
        /// Admins pass; others need code 133 for corporate-only templates and 103 otherwise. Yes
        /// runs TemplateCallBackEvent with "delete".
        /// </summary>
        private void DeleteTemplateConfirmation(int id)
        {
            var template = Templates.FirstOrDefault(x => x.Id == id);
            if (template == null)
            {
                return;
            }
            bool hasPermission = false;
            if (appState.User.IsAdmin)
            {
                hasPermission = true;
            }
            else
            {
                if (template.IsCorporateOnly)
                    hasPermission = appState.User.HasPermissionByCode("133");
                else
                    hasPermission = appState.User.HasPermissionByCode("103");
            }
            if (hasPermission == true)
            {
                appState.MainLayout.MessageBox(
                   "Confirmation",
                   ResourceLocalizer["DeleteEmailTemplate"],
                   new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Yes"],
                            IsPrimary = false,
                            Callback = EventCallback.Factory.Create(this, x => { TemplateCallBackEvent("delete"); })
                        },
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["No"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                    },
                   true
               );
            }
            else
            {
                appState.MainLayout.MessageBox("Warning", ResourceLocalizer["Msg_HigherPermissionLevelRequired"],
                new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Close"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, true);
            }
        }

        /// <summary>
        /// Uses the same permission codes as delete, 133 and 103; Yes runs TemplateCallBackEvent
        /// with "recover".
        /// </summary>
        private void RecoverTemplateConfirmation(int id)
        {
            var template = Templates.FirstOrDefault(x => x.Id == id);
            if (template == null)
            {
                return;
            }
            bool hasPermission = false;
            if (appState.User.IsAdmin)
            {
                hasPermission = true;
            }
            else
            {
                if (template.IsCorporateOnly)
                    hasPermission = appState.User.HasPermissionByCode("133");
                else
                    hasPermission = appState.User.HasPermissionByCode("103");
            }
            if (hasPermission == true)
            {
                appState.MainLayout.MessageBox(
                    "Confirmation",
                   ResourceLocalizer["EmailTemplate_Msg_RecoverConfirm"],
                   new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Yes"],
                            IsPrimary = false,
                            Callback = EventCallback.Factory.Create(this, x => {TemplateCallBackEvent("recover");})
                        },
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["No"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                    },
                   true
               );
            }
            else
            {
                appState.MainLayout.MessageBox("Warning", ResourceLocalizer["Msg_HigherPermissionLevelRequired"],
                new List<MessageBoxButtonArgs>{
                        new MessageBoxButtonArgs
                        {
                            Caption = ResourceLocalizer["Close"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, true);
            }
        }

        /// <summary>
        /// Runs the confirmed repo action for _editEntityId, then reloads the list, with InProgress
        /// set for the duration.
        /// </summary>
        private async void TemplateCallBackEvent(string action)
        {
            // InProgress is set before the repo call and cleared only after the reload finishes.
            appState.InProgress = true;
            // Action strings come from the three confirmation dialogs; any other value skips the
            // repo and only reloads.
            switch (action)
            {
                case "delete":
                    await _emailTemplateRepo.DeleteTemplateAsync(_editEntityId);
                    break;

                case "recover":
                    await _emailTemplateRepo.RecoverTemplateAsync(_editEntityId);
                    break;

                case "copy":
                    // Clone needs the user's brand id as well as the source template id.
                    await _emailTemplateRepo.CloneTemplateAsync(appState.User?.Brand?.BrandId, _editEntityId);
                    break;
            }
            // A 50 ms pause between the repo action and the reload.
            await Task.Delay(50);

            // Same flag computation as the other reload paths.
            if (appState.User.IsAdmin)
            {
                _isCorporateOnly = true;
                _ViewAllTemplates = true;
            }
            else
            {
                _isCorporateOnly = appState.User.HasPermissionByCode("141");

                _ViewAllTemplates = _isCorporateOnly && appState.User.HasPermissionByCode("140") == true ? true : false;
            }

            var templates = await _emailTemplateRepo.FilterActiveTemplatesAsync(appState.User?.Brand?.BrandId, _isCorporateOnly, _ViewAllTemplates);
            // Replaces the collection so the grid sees the post-action list, including a
            // recovered, removed or newly cloned template.
            Templates = GetTemlates(templates);
            appState.InProgress = false;
            StateHasChanged();
        }

        /// <summary>
        /// Converts DTOs to grid models in the current culture, wrapping them in a new collection
        /// on every call.
        /// </summary>
        private ObservableCollection<EmailTemplate> GetTemlates(IEnumerable<EmailTemplateDTO> emailTemplates)
        {
            return new ObservableCollection<EmailTemplate>(EmailTemplateModelsConvertor.DtoToEmailTemplate(emailTemplates, appState?.Culture));
        }
    }
}
