/*
 * Transfer shapes for roles and their permissions. RoleDTO is the read shape: each
 * RolePermissionDTO carries the full PermissionDTO. RolePostDTO is the write shape: each link is
 * only a role id and permission id pair, and it has no IsBrandAdmin flag.
 */
using Lib_Common.Shared.Dto;

namespace Lib_Common.Identity.Dto;

public class RoleDTO
{
    public string Id { get; set; }
    public string Name { get; set; }
    public BrandDTO Brand { get; set; }
    public List<RolePermissionDTO> RolePermissions { get; set; } = new();
    public string Description { get; set; }
    public bool IsAdmin { get; set; }
    public bool IsBrandAdmin { get; set; }
}

public class RolePermissionDTO
{
    public string RoleId { get; set; }
    public string PermissionId { get; set; }
    public PermissionDTO Permission { get; set; }
}

public class PermissionDTO
{
    public string Id { get; set; }
    public string PermissionName { get; set; }
    public string Code { get; set; }
}

public class PermissionGroupDTO
{
}

public class RolePostDTO
{
    public string Id { get; set; }
    public string Name { get; set; }
    public BrandDTO Brand { get; set; }
    /// <summary>
    /// Unlike RolePermissionDTO, these links hold ids only, so any permission details must be
    /// looked up from PermissionId.
    /// </summary>
    public List<RolePermissionPostDTO> RolePermissions { get; set; } = new();
    public string Description { get; set; }
    public bool IsAdmin { get; set; }
}

public class RolePermissionPostDTO
{
    public string RoleId { get; set; }
    public string PermissionId { get; set; }
}

public class RolePostBrandAdminDTO
{
}
