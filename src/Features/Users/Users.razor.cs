/*
 * Backs the users page: it loads roles and users into an observable list shown in a DevExpress
 * grid, and lets a permitted user add, edit, suspend, reactivate, delete or re-invite users.
 * Opening the context menu for a row fetches that user from the server into _editUser and records
 * the row in _contextMenuUser, and the menu actions then work on those two fields, so
 * ShowContextMenu must run before any menu action. Editing goes through the grid: POS permission
 * levels are loaded first, Grid_CustomizeEditModel builds the edit model, and
 * Grid_EditModelSavingAsync upserts a POS user when needed before creating or saving the account.
 * Each server call sets AppState.InProgress and clears it in finally, and API errors are passed to
 * ApiExceptionHandler.
 */
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Text.Json;

namespace App_ConsoleDx.Features.Users;

[Authorize]
[Route("/users")]
public partial class Users : LocalizedComponent
{
    #region Properties

    [Inject]
    private AppStateService appState { get; set; }

    [Inject]
    private IJSRuntime JSRuntime { get; set; }

    [Inject]
    private IStringLocalizer<Resource> localizer { get; set; }

    [Inject]
    private ApiExceptionHandler apiExHandler { get; set; }

    [Inject]
    private IBrandRepo brandRepo { get; set; }

    [Inject]
    private IUserRepo userRepo { get; set; }

    [Inject]
    private IRoleRepo roleRepo { get; set; }

    [Inject]
    private IPermissionRepo permRepo { get; set; }

    /// <summary>
    /// Set from the grid's IsNew flag in Grid_CustomizeEditModel, so it is true only while a new
    /// row is being edited.
    /// </summary>
    private bool _isNewUser = false;
    private string _searchText = string.Empty;

    /// <summary>
    /// POS permission levels for the user being edited. GetPermLevels reloads them before each edit
    /// starts, and Grid_CustomizeEditModel reads them to resolve PermissionLevelObj.
    /// </summary>
    private List<PermissionLevelPosDTO> _permLevelsPOS { get; set; } = new ();

    /// <summary>
    /// OnInitializedAsync replaces this with the converted user list, so any value passed in is
    /// overwritten. If loading fails, it keeps whatever value it had before.
    /// </summary>
    [Parameter]
    public ObservableCollection<User> _users { get; set; }

    #endregion


    #region Private Methods

    /// <summary>
    /// Returns false on an API error so that callers start grid editing only after the levels have
    /// loaded. A null userId is used for a new user; for an existing user the caller passes the
    /// user's EmpId.
    /// </summary>
    private async Task<bool> GetPermLevels(int? userId)
    {
        try
        {
            AppState.InProgress = true;
            _permLevelsPOS = await brandRepo.GetPermissionLevelsAsync(userId);
            return true;
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
            return false;
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    private async Task AddNewUserAsync()
    {
        if (!CanEdit()) return;

        // The grid reference is assigned only after the grid has rendered, so nothing happens
        // before that.
        if (_gridUsersList is null) return;
        // Clears any read-only state left over from an earlier context-menu check, because a new
        // row is always editable here.
        _isReadOnly = false;
        if (await GetPermLevels(null))
        {
            await _gridUsersList.StartEditNewRowAsync();
        }
    }

    private async Task EditUserAsync(User user)
    {
        if (!CanEdit()) return;

        var userToEdit = _users.FirstOrDefault(x => x.Id == user.Id);
        if (userToEdit is null) return;
        // The grid edits _editUser, which ShowContextMenu built from a fresh server copy.
        // userToEdit only confirms that the row is still in the list and supplies the EmpId used
        // to load the levels.
        if (await GetPermLevels(userToEdit.EmpId))
        {
            await _gridUsersList.StartEditDataItemAsync(_editUser);
        }
    }

    protected override async Task OnInitializedAsync()
    {
        try
        {
            AppState.InProgress = true;
            // The full role list is kept so that Grid_CustomizeEditModel can match roles against
            // it. _roles holds only the subset that the signed-in user may assign.
            _allRoles = await roleRepo.GetRolesAsync();
            
            _roles = appState.User.GetAvailableRoles(_allRoles); 
            var users = await userRepo.GetUsersAsync();
            // _allUsers keeps the converted list apart from the observable collection that the
            // grid shows.
            _allUsers  = users.Select(x => ConsoleModelConvertor.UserFromDTO(x)).ToList();
            _users = new ObservableCollection<User>(_allUsers);
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);            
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
            // Runs once, after the first render, because the JS interop call needs the rendered
            // element.
            await UIHelper.ValidationAnimation(JSRuntime, "createUserAnimId", 0, 0, false);
        }
    }

    private User? _contextMenuUser;
    /// <summary>
    /// Assigned through a component reference; AddNewUserAsync checks it for null, while
    /// EditUserAsync uses it directly.
    /// </summary>
    private DxGrid _gridUsersList;
    private DxContextMenu _contextMenu;

    /// <summary>
    /// May be null if the stores dialog is not bound; every caller checks before opening it.
    /// </summary>
    private UserStores _userStores;

    private UserEditModel _editUser;
    private List<Role>? _roles;
    private List<Role>? _allRoles;
    private List<User>? _allUsers;
    /// <summary>
    /// Recomputed each time the context menu opens, and reset to false when a new user is added.
    /// </summary>
    private bool _isReadOnly;
    private bool _validPopupOpen;

    private async Task ShowContextMenu(MouseEventArgs e, string id)
    {
        _contextMenuUser = _users.First(x => x.Id == id);
        try
        {
            // Fetches the user again by id rather than using the grid row, so the edit model
            // starts from the server's current data.
            var user = ConsoleModelConvertor.UserFromDTO(await userRepo.GetUserByIdAsync(id));
            _editUser = new UserEditModel(user);

            // The target is read-only when the signed-in user does not have more permissions than
            // that target.
            _isReadOnly = !appState.User.HasMorePermissionsThanUser(_editUser);

            // The menu opens only after the fetch succeeds; after an API error, no menu appears.
            await _contextMenu.ShowAsync(e);
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }

    }

    private async Task CtxtMIClick(ContextMenuItemClickEventArgs args)
    {
        // Dispatches on the clicked item's Name. Any name not listed here does nothing.
        switch (args.ItemInfo.Name)
        {
            case "miEditUser":
                await EditUserAsync(_contextMenuUser);
                break;
            case "miAddRemoveStores":
                if (_userStores is null) return;
                await _userStores.OpenDlg(_contextMenuUser);
                break;
            case "miSuspendUser":
                // LockUser, ReactivateUser and DeleteUser only open a confirmation box. The server
                // call runs in the Yes callback.
                LockUser(_contextMenuUser);
                break;
            case "miReactiveUser":
                ReactivateUser(_contextMenuUser);
                break;
            case "miResendInvite":
                await ResendInvite(_contextMenuUser);
                break;
            case "miDeleteUser":
                DeleteUser(_contextMenuUser);
                break;
        }
    }

    private async Task ResendInvite(User user)
    {
        try
        {
            AppState.InProgress = true;
            var userDTO = ConsoleModelConvertor.UserToDTO(user);
            var res = await userRepo.SendInviteAsync(userDTO);
            // A false result shows no message; only an ApiException reaches the handler.
            if (res)
            {
                AppState.MainLayout?.MessageBox(
                   "Information",
                   localizer["Users_InviteResent"],
                   new List<MessageBoxButtonArgs>()
                   {
                                        new()
                                        {
                                            Caption = localizer["Btn_OK"],
                                            IsPrimary = true,
                                            Callback = EventCallback.Empty
                                        }
                   }, true);
            }
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    private bool CanEdit()
    {
        // Every edit action first passes this permission-code check on AppState.
        return AppState.UserHasPermissionByCode("104");
    }
    
    private void LockUser(User user)
    {
        if (!CanEdit()) return;
        if (!AppState.UserHasPermissionByCode("104")) return;
        // The Yes button is not marked primary and No is. The Yes callback is created with this
        // component as receiver, so Blazor re-renders the component after LockUserAsync finishes.
        AppState.MainLayout?.MessageBox(
            "Confirmation",
            string.Format(ResourceLocalizer["Users_SuspendUserConfirm"], user.GetFullName()),
            new List<MessageBoxButtonArgs>()
            {
                new()
                {
                    Caption = localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, _ => LockUserAsync(user))
                },
                new()
                {
                    Caption = localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }
            }, true);
    }

    private void ReactivateUser(User user)
    {
        if (!CanEdit()) return;
        AppState.MainLayout?.MessageBox(
            "Confirmation",
            "Are you sure you want to reactivate user " + user.GetFullName() + "?",
            new List<MessageBoxButtonArgs>()
            {
                new()
                {
                    Caption = localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, _ => ReactivateUserAsync(user))
                },
                new()
                {
                    Caption = localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }
            }, true);
    }

    private void DeleteUser(User user)
    {
        if (!CanEdit()) return;
        AppState.MainLayout?.MessageBox(
            "Confirmation",
            $"{localizer["DeleteUser"]}?",
            new List<MessageBoxButtonArgs>()
            {
                new()
                {
                    Caption = localizer["Yes"],
                    IsPrimary = false,
                    Callback = EventCallback.Factory.Create(this, _ => DeleteUserAsync(user))
                },
                new()
                {
                    Caption = localizer["No"],
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }
            }, true);
    }

    private async Task LockUserAsync(User user)
    {
        try
        {
            AppState.InProgress = true;
            var res = await userRepo.LockUserAsync(ConsoleModelConvertor.UserToDTO(user));
            if (res is not null)
            {
                // Updates the status on the object that is already in _users rather than replacing
                // it. _contextMenuUser is cleared only when the server returns a result.
                var updatedUser = _users.First(x => x.Id == user.Id);
                if (updatedUser is not null)
                    updatedUser.UserStatus = res.UserStatus;
                _contextMenuUser = null;
            }
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    private async Task ReactivateUserAsync(User user)
    {
        try
        {
            AppState.InProgress = true;
            var res = await userRepo.ReactivateUserAsync(ConsoleModelConvertor.UserToDTO(user));
            if (res is not null)
            {
                // Same in-place status update as in LockUserAsync, using the status returned by
                // the reactivate call.
                var updatedUser = _users.First(x => x.Id == user.Id);
                if (updatedUser is not null)
                    updatedUser.UserStatus = res.UserStatus;
                _contextMenuUser = null;
            }
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    private async Task DeleteUserAsync(User user)
    {
        try
        {
            AppState.InProgress = true;
            var res = await userRepo.DeleteUserAsync(ConsoleModelConvertor.UserToDTO(user));
            if (res)
            {
                // Remove finds the row because the user passed here is _contextMenuUser, the
                // instance that ShowContextMenu took from _users.
                _users.Remove(user);
                _contextMenuUser = null;
            }
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        finally
        {
            AppState.InProgress = false;
        }
    }

    private void Grid_CustomizeEditModel(GridCustomizeEditModelEventArgs e)
    {
        // Records whether this is a new row. The popup header reads this flag.
        _isNewUser = e.IsNew;

        if (_isNewUser)
        {
            // A new row starts from an empty model, so any earlier _editUser from the context menu
            // is discarded.
            _editUser = new UserEditModel();
        }
        else
        {
            // Points each role at the matching instance in _allRoles, found by Id, and drops roles
            // that have no match. For example, roles with Ids 2 and 5 against an _allRoles that
            // contains only Id 2 leave just the _allRoles object with Id 2. If _allRoles is null,
            // this throws.
            _editUser.Roles = _allRoles.Where(x => _editUser.Roles.Any(y => y.Id == x.Id)).ToList();
            // Gives null when PermissionLevelPOS is null or matches no loaded level; the Required
            // attribute then flags it when the form is validated.
            _editUser.PermissionLevelObj = _permLevelsPOS.FirstOrDefault(x => x.PermissionLevelId == _editUser.PermissionLevelPOS);
        }

        e.EditModel = _editUser;
        // Re-renders so that markup bound to _isNewUser and _editUser shows the new values.
        StateHasChanged();
    }

    private async Task Grid_EditModelSavingAsync(GridEditModelSavingEventArgs e)
    {
        // The cast holds because Grid_CustomizeEditModel always sets a UserEditModel as the edit
        // model.
        var editableUser = (UserEditModel)e.EditModel;
        try
        {
            AppState.InProgress = true;

            if (e.IsNew)
            {
                // New users get fixed values: the signed-in user's brand, the email as the user
                // name, employee set to true and admin set to false.
                editableUser.Brand = AppState.User.Brand;
                editableUser.UserName = editableUser.Email;
                editableUser.IsEmployee = true;
                editableUser.IsAdmin = false;
                editableUser.PermissionLevelPOS = editableUser.PermissionLevelObj?.PermissionLevelId;
                var newPosUser = new UserPosDTO()
                {
                    Id = null,
                    FirstName = editableUser.FirstName,
                    LastName = editableUser.LastName,
                    Email = editableUser.Email,
                    Phone = editableUser.PhoneNumber,
                    PermissionLevelId = editableUser.PermissionLevelPOS
                };

                int? empId = null;
                // A POS record is created only when a level is chosen; otherwise EmpId stays null
                // and only the account is created.
                if (newPosUser.PermissionLevelId != null)
                {
                    empId = await brandRepo.UpsertPosUser(newPosUser);
                    
                }


                editableUser.EmpId = empId;
                var res = await userRepo.CreateUserAsync(ConsoleModelConvertor.UserToDTO(editableUser));

                if (res is not null)
                {
                    var user = ConsoleModelConvertor.UserFromDTO(res);
                    _users.Add(user);

                    // After a successful create, the stores dialog opens for the new user so
                    // stores can be assigned right away.
                    if (_userStores is not null)
                    {
                        await _userStores.OpenDlg(user);
                    }
                    
                }
            }
            else
            {
                editableUser.PermissionLevelPOS = editableUser.PermissionLevelObj?.PermissionLevelId;
                var posUser = new UserPosDTO()
                {
                    Id = editableUser.EmpId,
                    FirstName = editableUser.FirstName,
                    LastName = editableUser.LastName,
                    Email = editableUser.Email,
                    Phone = editableUser.PhoneNumber,
                    PermissionLevelId = editableUser.PermissionLevelPOS
                };
                // Upserts when the user already has a POS record or a level is now chosen. If both
                // EmpId and the level are null, the call is skipped and EmpId stays null.
                if (posUser.Id is not null || posUser.PermissionLevelId is not null)
                {
                    var resId = await brandRepo.UpsertPosUser(posUser);
                    editableUser.EmpId = resId;
                }

                if (await userRepo.SaveUserAsync(ConsoleModelConvertor.UserToDTO(editableUser)))
                {
                    var user = _users.First(x => x.Id == editableUser.Id);
                    var userIx = _users.IndexOf(user);
                    // Replaces the row with the edit model instance itself, so the collection
                    // raises a replace notification and the grid shows the saved values.
                    _users[userIx] = editableUser;
                }
            }
        }
        catch (ApiException apiEx)
        {
            apiExHandler.HandleApiException(apiEx);
        }
        catch (Exception ex)
        {
            throw;
        }
        finally
        {
            AppState.InProgress = false;
        }
    }


    #endregion


    /// <summary>
    /// A User with one extra property that the grid form binds to: the selected POS permission
    /// level object. Its PermissionLevelId is copied into PermissionLevelPOS on save.
    /// </summary>
    public class UserEditModel : User
    {
        /// <summary>
        /// Validation fails for both new and existing users until a level is selected.
        /// </summary>
        [Required(ErrorMessage = "The POS permission level must be selected.")]
        [Display(Name = "POS Permission Level")]
        public PermissionLevelPosDTO PermissionLevelObj { get; set; }

        public UserEditModel() { }

        /// <summary>
        /// Assigns each listed property from the source user. PermissionLevelObj is not set here;
        /// Grid_CustomizeEditModel resolves it later from _permLevelsPOS.
        /// </summary>
        public UserEditModel(User user)
        {
            Id = user.Id;
            UserName = user.UserName;
            FirstName = user.FirstName;
            LastName = user.LastName;
            Roles = user.Roles;
            Email = user.Email;
            PhoneNumber = user.PhoneNumber;
            Brand = user.Brand;
            Permissions = user.Permissions;
            AvatarUrl = user.AvatarUrl;
            IsAdmin = user.IsAdmin;
            IsEmployee = user.IsEmployee;
            JobDescription = user.JobDescription;
            EmpId = user.EmpId;
            PermissionLevelPOS = user.PermissionLevelPOS;
            UserStatus = user.UserStatus;
            IsMultitenant = user.IsMultitenant;
        }
    }
}
