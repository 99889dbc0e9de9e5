/*
 * Transfer shapes for users and their account changes. UserDTO is the full record, and
 * UserSimpleDTO is the same record without BrandId and IsMultitenant. UserPostDTO wraps a UserDTO
 * with an optional password and a redirect URL. PassChangePostDTO holds an old and a new password.
 */
using Lib_Common.Shared.Dto;

namespace Lib_Common.Identity.Dto;

/// <summary>
/// Members take the values 0 to 3 in order, so a UserStatus that is never assigned reads as Active.
/// </summary>
public enum UserStatus
{
    Active,
    Suspended,
    Invited,
    Locked
}

public class UserDTO
{
    public string Id { get; set; }
    public string UserName { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsEmployee { get; set; }
    /// <summary>
    /// BrandId and Brand are separate properties, and nothing in this class keeps them in step.
    /// </summary>
    public string BrandId { get; set; }
    public BrandDTO Brand { get; set; }
    /// <summary>
    /// Starts as an empty list, so code that reads a freshly built user can iterate it without a
    /// null check.
    /// </summary>
    public List<RoleDTO> Roles { get; set; } = new();
    public string AvatarUrl { get; set; }
    public string JobDescription { get; set; }
    public UserStatus UserStatus { get; set; }
    public int? EmpId { get; set; }
    public int? PermissionLevelPOS { get; set; }
    public bool IsMultitenant { get; set; }
}

public class UserSimpleDTO
{
    public string Id { get; set; }
    public string UserName { get; set; }
    public string Email { get; set; }
    public string PhoneNumber { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsEmployee { get; set; }
    public BrandDTO Brand { get; set; }
    public List<RoleDTO> Roles { get; set; } = new();
    public string AvatarUrl { get; set; }
    public string JobDescription { get; set; }
    public UserStatus UserStatus { get; set; }
    public int? EmpId { get; set; }
    public int? PermissionLevelPOS { get; set; }
}

public class UserPostDTO
{
    public UserDTO User { get; set; }
    /// <summary>
    /// Only Password is annotated nullable, so a post may come without one.
    /// </summary>
    public string? Password { get; set; }
    public string RedirectUrl { get; set; }
}

public class PassChangePostDTO
{
    public string OldPassword { get; set; }
    public string NewPassword { get; set; }
}
