// TEMPORARY: minimal shapes until Lib_Common lands (delete after merging it).
namespace Lib_Common.Error { public class ErrorModelDTO { public string Message { get; set; } public int ErrorCode { get; set; } } }
namespace Lib_Common.Shared.Dto
{
    public class AppMenuItemDTO { public string Id { get; set; } public string Caption { get; set; } public string IconUrl { get; set; } public string IconCss { get; set; } public string ComponentUrl { get; set; } public bool? Expanded { get; set; } public string ParentId { get; set; } }
    public class BrandDTO { public string BrandId { get; set; } public string Name { get; set; } public string ContentFolderUrl { get; set; } }
}
namespace Lib_Common.Identity.Dto
{
    using Lib_Common.Shared.Dto;
    public enum UserStatus { Active, Suspended, Invited, Locked }
    public class UserDTO { public string Id { get; set; } public string UserName { get; set; } public string FirstName { get; set; } public string LastName { get; set; } public string Email { get; set; } public string PhoneNumber { get; set; } public bool IsAdmin { get; set; } public bool IsEmployee { get; set; } public string BrandId { get; set; } public BrandDTO Brand { get; set; } public List<RoleDTO> Roles { get; set; } = new(); public string AvatarUrl { get; set; } public string JobDescription { get; set; } public UserStatus UserStatus { get; set; } public int? EmpId { get; set; } public int? PermissionLevelPOS { get; set; } public bool IsMultitenant { get; set; } }
    public class RoleDTO { public string Id { get; set; } public string Name { get; set; } public BrandDTO Brand { get; set; } public List<RolePermissionDTO> RolePermissions { get; set; } = new(); public string Description { get; set; } public bool IsAdmin { get; set; } public bool IsBrandAdmin { get; set; } }
    public class RolePermissionDTO { public string RoleId { get; set; } public string PermissionId { get; set; } public RoleDTO Role { get; set; } public PermissionDTO Permission { get; set; } }
    public class PermissionDTO { public string Id { get; set; } public string PermissionName { get; set; } public bool AdminAccessOnly { get; set; } public string Code { get; set; } }
    public class PassChangePostDTO { public string OldPassword { get; set; } public string NewPassword { get; set; } }
}
