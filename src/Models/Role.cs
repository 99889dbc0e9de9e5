/*
 * Role form model: a required name, selected permission tree items, permission DTOs, the owning
 * brand, a description and admin flags. Validation attributes on the name and on the tree
 * selection list carry their error messages. Both lists start empty rather than null.
 */
namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Shared;
using Lib_Common.Identity.Dto;

public class Role
{
    public string Id { get; set; }
    [Required(ErrorMessage = "The name must be entered.")]
    public string Name { get; set; }

    [App_ConsoleDx.Shared.ValidatorHelper.EnsureMinimumElements(1, ErrorMessage = "At least one permission must be checked off.")]
    public List<TreeDataItem> SelectedTreeDataItems { get; set; } = new();
    public List<RolePermissionDTO> RolePermissions { get; set; } = new();
    public Brand Brand { get; set; }
    public string Description { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsBrandAdmin { get; set; }
}
