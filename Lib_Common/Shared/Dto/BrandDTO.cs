/*
 * Transfer shapes for brands and their links to stores and users. BrandDTO carries a brand's URLs,
 * up to three optional database ids, an active flag, sharing settings and features, and
 * BrandExtDTO adds sharing groups. The remaining classes pair POS users with permission levels,
 * and map stores to users and users to stores.
 */
using Lib_Common.Shared.Model;

namespace Lib_Common.Shared.Dto;

public class BrandDTO
{
    public string BrandId { get; set; }
    public string Name { get; set; }
    public string ContentFolderUrl { get; set; }
    public string WebSiteUrl { get; set; }
    public string OnlineOrderingUrl { get; set; }
    public string PosUrlPrimary { get; set; }
    public string PosUrlSecondary { get; set; }
    /// <summary>
    /// Only the three database ids are nullable shorts, so a brand may carry no secondary or
    /// tertiary database id.
    /// </summary>
    public short? PrimaryDatabaseId { get; set; }
    public short? SecondaryDatabaseId { get; set; }
    public short? TertiaryDatabaseId { get; set; }
    public int? StoreId { get; set; }
    public string StoreKey { get; set; }
    public string UpdatedById { get; set; }
    public DateTime UpdatedTime { get; set; }
    public int? GrubHubId { get; set; }
    public bool Active { get; set; }
    public SharingSettings Sharing { get; set; }
    public List<BrandFeature> BrandFeatures { get; set; } = new();
}

public class BrandExtDTO : BrandDTO
{
    public BrandSharingGroups SharingGroups { get; set; }
}

public class PermissionLevelPosDTO
{
    public int? PermissionLevelId { get; set; }
    public string Name { get; set; }
}

public class UserPosDTO
{
    public int? Id { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Email { get; set; }
    public string Phone { get; set; }
    public int? PermissionLevelId { get; set; }
}

/// <summary>
/// StoreUsersDTO and UserStoresDTO are inverse views of the same link, and both lists start empty
/// rather than null.
/// </summary>
public class StoreUsersDTO
{
    public string StoreKey { get; set; }
    public List<string> Users { get; set; } = new();
}

public class UserStoresDTO
{
    public string UserId { get; set; }
    public List<string> Stores { get; set; } = new();
}
