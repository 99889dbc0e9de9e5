/*
 * Store data shapes: a store record, hierarchies of nested folders that hold stores, banking
 * details, remote station access, and the POS create and update requests. A hierarchy lists its
 * folders, each folder points back to its hierarchy and to a parent folder by id, and folders list
 * their stores.
 */
using System.ComponentModel.DataAnnotations;
using Lib_Common.Shared.Model;

namespace Lib_Common.Shared.Dto;

public class StoreDTO
{
    public string StoreKey { get; set; }
    public string BrandId { get; set; }
    public string StoreCode { get; set; }
    public string Name { get; set; }
    public string Address1 { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public string Country { get; set; }
    public string Nickname { get; set; }
    public string Phone { get; set; }
    public StoreStatus StatusId { get; set; }
    public string RegionId { get; set; }
    public string TimeZone { get; set; }
    public List<StoreFeature> StoreFeatures { get; set; } = new();
    public bool IsRemoteAccessEnabled { get; set; }
    public string Alias { get; set; }
}

public class StoreHierarchyDTO
{
    public string StoreHierarchyId { get; set; }
    /// <summary>
    /// RequiredAttribute rejects null, empty and whitespace-only names by default when data
    /// annotations are validated.
    /// </summary>
    [Required]
    public string Name { get; set; }
    public bool Shared { get; set; }
    public bool AllowDuplicates { get; set; }
    public string Owner { get; set; }
    public string OwnerId { get; set; }
    public BrandDTO Brand { get; set; }
    /// <summary>
    /// If a folder's StoreHierarchy points back to the hierarchy holding it, the graph forms a
    /// cycle, which default JSON serializer settings reject with an exception.
    /// </summary>
    public List<StoreHierarchyFolderDTO> HierarchyFolders { get; set; } = new();
}

public class StoreHierarchyFolderDTO
{
    public string StoreHierarchyFolderId { get; set; }
    [Required]
    public string Name { get; set; }
    /// <summary>
    /// Nesting is by id: ParentId names another folder's StoreHierarchyFolderId.
    /// </summary>
    public string ParentId { get; set; }
    public string StoreHierarchyId { get; set; }
    public StoreHierarchyDTO StoreHierarchy { get; set; }
    public List<StoreDTO> Stores { get; set; } = new();
}

public class StoreBankingDTO
{
    public string StoreKey { get; set; }
    public string AccountNumber { get; set; }
    public string RoutingNumber { get; set; }
    public string BankName { get; set; }
}

public class RemoteStationResponseDTO
{
    public bool IsAdmin { get; set; }
    public string Url { get; set; }
}

public class StorePosDTO
{
    public double? Latitude { get; set; }
    public double? Longitude { get; set; }
    public string LogoURL { get; set; }
    public string StoreMenuGroupName { get; set; }
    public string ContentFolderUrl { get; set; }
}

public class StorePos_CreateDTO
{
    public bool IsFirstCorporateStore { get; set; }
    public string BrandId { get; set; }
    public string StoreCode { get; set; }
    public string Name { get; set; }
    public int StoreMenuGroupId { get; set; }
}

public class StorePos_UpdateDTO
{
    public string StoreKey { get; set; }
    /// <summary>
    /// Starts as an empty list, so an update built without features carries none rather than null.
    /// </summary>
    public List<StoreFeature> Features { get; set; } = new();
}
