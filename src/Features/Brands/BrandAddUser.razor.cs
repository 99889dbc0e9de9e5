/*
 * Shows a popup for creating a new user tied to the given Brand. OpenDlg loads roles and
 * permission levels, resets the edit model, builds a fresh EditContext over it and shows the
 * popup. The form is handed _editContext directly, and that context is null until OpenDlg has run.
 * The Save button runs Submit, which validates that context and then either calls SavesUserAsync
 * or opens the validation popup. SavesUserAsync copies the edit model into a User carrying the
 * Brand, sends it through the user repository, and then hides the popup.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Features.Users;
using static App_ConsoleDx.Features.Users.Users;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using App_ConsoleDx.Components;

namespace App_ConsoleDx.Features.Brands
{
    [Authorize]
    public class BrandAddUser : LocalizedComponent
    {
        [Inject]
        private ApiExceptionHandler apiExHandler { get; set; }
        [Inject]
        private IBrandRepo _brandRepo { get; set; }
        [Inject]
        private IUserRepo _userRepo { get; set; }
        [Inject]
        private IRoleRepo _roleRepo { get; set; }
        [Inject]
        private AppStateService appState { get; set; }

        /// <summary>
        /// Two-way bound to the popup's Visible. OpenDlg sets it; Cancel and every save attempt
        /// clear it.
        /// </summary>
        private bool _isVisible { get; set; }
        private Guid _listKey = Guid.NewGuid();
        private DxListBox<Role, Role> _listBox = new ();
        /// <summary>
        /// Edit model shared by the form and UserEdit. OpenDlg replaces it with a new instance each
        /// time, so a reopened dialog starts empty.
        /// </summary>
        private UserEditModel User { get; set; } = new ();
        private List<Role> _roles = new ();
        private List<PermissionLevelPosDTO> _permLevelsPOS { get; set; } = new ();
        /// <summary>
        /// One context shared by EditForm, UserEdit and Submit, so Submit's Validate sees the same
        /// field state that the user edited.
        /// </summary>
        private EditContext _editContext;
        /// <summary>
        /// Two-way bound to ValidationPopupCustom. Submit sets it to true when validation fails.
        /// </summary>
        private bool _validPopupOpen = false;

        #region EditProps

        /// <summary>
        /// Assigned to every user created by SavesUserAsync.
        /// </summary>
        [Parameter]
        public Brand Brand { get; set; }

        #endregion

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Sequence numbers are fixed per call site, so Blazor's renderer can diff this tree
            // between renders.
            builder.OpenComponent<DxPopup>(0);
            builder.AddAttribute(1, "ShowFooter", true);
            builder.AddAttribute(2, "CloseOnEscape", false);
            builder.AddAttribute(3, "CloseOnOutsideClick", false);
            builder.AddAttribute(4, "HeaderText", "Add User");
            builder.AddAttribute(5, "Visible", _isVisible);
            builder.AddAttribute(6, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _isVisible = value; }));
            // The EditForm gets an EditContext rather than a Model, so the
            // DataAnnotationsValidator inside it registers on the same context that Submit
            // validates.
            builder.AddAttribute(7, "BodyTemplate", (RenderFragment<IPopupElementInfo>)(popupContext => body =>
            {
                body.OpenComponent<EditForm>(8);
                body.AddAttribute(9, "EditContext", _editContext);
                body.AddAttribute(10, "ChildContent", (RenderFragment<EditContext>)(editFormContext => form =>
                {
                    form.OpenComponent<DataAnnotationsValidator>(11);
                    form.CloseComponent();
                    form.AddMarkupContent(12, "\r\n            ");
                    form.OpenComponent<ValidationPopupCustom>(13);
                    form.AddAttribute(14, "ValidPopupOpen", _validPopupOpen);
                    form.AddAttribute(15, "ValidPopupOpenChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { _validPopupOpen = value; }));
                    form.CloseComponent();
                    form.AddMarkupContent(16, "\r\n            ");
                    form.OpenComponent<UserEdit>(17);
                    form.AddAttribute(18, "EditContext", _editContext);
                    form.AddAttribute(19, "User", User);
                    form.AddAttribute(20, "Roles", _roles);
                    form.AddAttribute(21, "CssClass", "pb-2");
                    form.AddAttribute(22, "PermLevelsPOS", _permLevelsPOS);
                    form.AddAttribute(23, "IsReadOnly", false);
                    form.CloseComponent();
                }));
                body.CloseComponent();
            }));
            builder.AddAttribute(24, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupContext => footer =>
            {
                footer.OpenComponent<DxButton>(25);
                footer.AddAttribute(26, "Text", "Save");
                footer.AddAttribute(27, "RenderStyle", ButtonRenderStyle.Primary);
                footer.AddAttribute(28, "SubmitFormOnClick", true);
                // Save requests a form submit and also runs Submit on click. Submit does its own
                // validation on _editContext.
                footer.AddAttribute(29, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => Submit()));
                footer.AddAttribute(30, "CssClass", "me-2");
                footer.CloseComponent();
                footer.AddMarkupContent(31, "\r\n        ");
                footer.OpenComponent<DxButton>(32);
                footer.AddAttribute(33, "RenderStyle", ButtonRenderStyle.Secondary);
                footer.AddAttribute(34, "SubmitFormOnClick", false);
                footer.AddAttribute(35, "Text", "Cancel");
                // Cancel only hides the popup. The half-filled model stays until the next OpenDlg
                // replaces it.
                footer.AddAttribute(36, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, () => { _isVisible = false; }));
                footer.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private async Task Submit()
        {
            // Validate runs every validator registered on the context and returns false if any of
            // them reports a message.
            if (_editContext.Validate())
            {
                await SavesUserAsync();
            }
            else
            {
                _validPopupOpen = true;
            }
        }

        private async Task SavesUserAsync()
        {
            try
            {
                appState.InProgress = true;
                // UserName is taken from Email. Every user created here is marked as both employee
                // and admin and gets a new GUID string as Id.
                var user = new User
                {
                    FirstName = User.FirstName,
                    LastName = User.LastName,
                    PhoneNumber = User.PhoneNumber,
                    Email = User.Email,
                    JobDescription = User.JobDescription,
                    Brand = Brand,
                    UserName = User.Email,
                    Roles = User.Roles,
                    IsEmployee = true,
                    IsAdmin = true,
                    Id = Guid.NewGuid().ToString()
                };
                await _userRepo.CreateUserAsync(ConsoleModelConvertor.UserToDTO(user));
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {
                // Runs on success and on a handled failure alike, so the progress flag is cleared
                // and the popup closes in both cases.
                appState.InProgress = false;
                _isVisible = false;
            }
        }

        /// <summary>
        /// Order matters: User is reset before the EditContext is built on it. Otherwise the
        /// context would track the previous model. Permission levels are requested with a null
        /// argument.
        /// </summary>
        public async Task OpenDlg()
        {
            _roles = await _roleRepo.GetRolesAsync();
            User = new();
            _permLevelsPOS = await _brandRepo.GetPermissionLevelsAsync(null);
            _editContext = new EditContext(User);
            _isVisible = true;
            // Re-renders so that the popup picks up the new data and its visibility.
            StateHasChanged();
        }

        private void OnClosed()
        {
            _isVisible = false;
        }
    }
}
