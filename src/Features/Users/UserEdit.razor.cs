/*
 * Backs a user-edit form's role selection so that only privileged editors can change brand-admin
 * roles. Each time parameters are set, it records the edited user's brand-admin roles. When the
 * list-box selection changes, editors who are admins or hold a brand-admin role get the selection
 * as is. For other editors, brand-admin roles are stripped from the selection and the recorded set
 * is put back.
 */
using App_ConsoleDx.Components;
using App_ConsoleDx.Models;
using App_ConsoleDx.Services;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace App_ConsoleDx.Features.Users;

[Authorize]
public partial class UserEdit : ComponentBase
{
    [Inject] private AppStateService appState{ get; set; } = null!;

    private Guid _listKey = Guid.NewGuid();
    private DxListBox<Role, Role> _listBox;

    [Parameter] public Users.UserEditModel User { get; set; } = null!;
    [Parameter] public List<Role> Roles { get; set; } = null!;
    [Parameter] public bool IsReadOnly { get; set; }
    [Parameter] public EditContext EditContext { get; set; } = null!;

    [Parameter] public string CssClass { get; set; } = string.Empty;
    [Parameter] public List<PermissionLevelPosDTO> PermLevelsPOS { get; set; } = new List<PermissionLevelPosDTO>();

    private List<Role> _brandAdminRolesInitState = new();

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        // Retaken on every parameter set, so a newly passed User resets the baseline.
        _brandAdminRolesInitState = User.Roles
            .Where(x => x.IsBrandAdmin)
            .ToList();
    }

    private void RolesChanged(IEnumerable<Role> x)
    {
        var editorMayAssignBrandAdminRoles =
            appState.User.Roles.Any(b => b.IsBrandAdmin) || appState.User.IsAdmin;

        if (editorMayAssignBrandAdminRoles)
        {
            User.Roles = x.ToList();
            return;
        }

        // Example: the user started with {BrandY} and a non-privileged editor selects {A, BrandX},
        // so the roles become {A, BrandY}.
        var newRoles = x
            .Where(c => !c.IsBrandAdmin)
            .ToList();
        newRoles.AddRange(_brandAdminRolesInitState);
        User.Roles = newRoles;
    }
}
