namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;
using Lib_Common.Identity.Dto;

/// <summary>
/// Console user with the brand and roles whose permission codes decide what the user may do.
/// </summary>
public class User
{
    public string Id { get; set; }
    public string UserName { get; set; }
    [Required]
    public string FirstName { get; set; }
    [Required]
    public string LastName { get; set; }
    [Required]
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public long? PhoneNum => long.TryParse(PhoneNumber, out var result) ? result : null;
    public Brand Brand { get; set; }
    public List<Role> Roles { get; set; } = new();
    public List<string> Permissions { get; set; } = new();
    public string AvatarUrl { get; set; }
    public bool IsAdmin { get; set; }
    public string JobDescription { get; set; }
    public UserStatus UserStatus { get; set; }
    public string Status => UserStatus.ToString();
    public bool IsEmployee { get; set; }
    public int? EmpId { get; set; }
    public int? PermissionLevelPOS { get; set; }
    public bool IsMultitenant { get; set; }

    public string GetFullName() => $"{FirstName} {LastName}".Trim();

    public string GetInitials() => $"{FirstName?.FirstOrDefault()}{LastName?.FirstOrDefault()}".ToUpper();

    private IEnumerable<string> PermissionCodes => Roles.SelectMany(x => x.RolePermissions).Select(x => x.Permission?.Code);

    public bool HasPermissionByCode(string code) => IsAdmin || PermissionCodes.Contains(code);

    /// <summary>
    /// An admin outranks everyone but another admin; otherwise this user must hold every permission of the other.
    /// </summary>
    public bool HasMorePermissionsThanUser(User user) =>
        (IsAdmin && !user.IsAdmin) || (!user.IsAdmin && !user.PermissionCodes.Except(PermissionCodes).Any());

    /// <summary>
    /// The roles this user may hand out: all for an admin, else those within the user's own permissions.
    /// </summary>
    public List<Role> GetAvailableRoles(List<Role> roles) =>
        IsAdmin ? roles : roles.Where(r => r.RolePermissions.All(p => PermissionCodes.Contains(p.Permission?.Code))).ToList();
}
