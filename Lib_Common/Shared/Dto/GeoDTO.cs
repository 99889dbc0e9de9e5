/*
 * Reference data shapes: countries with their regions, time zones, cultures, billable features
 * with their permission ids, and application menu entries.
 */
using Lib_Common.Shared.Model;

namespace Lib_Common.Shared.Dto;

public class CountryDTO
{
    public short CountryId { get; set; }
    public string Name { get; set; }
    public string Alpha2 { get; set; }
    public string Alpha3 { get; set; }
}

public class RegionDTO
{
    public string RegionId { get; set; }
    /// <summary>
    /// Same short type as CountryDTO.CountryId, which is the value that links a region to its
    /// country.
    /// </summary>
    public short CountryId { get; set; }
    public string Name { get; set; }
    public string Abbr { get; set; }
}

public class TimezoneDTO
{
    public string TimezoneId { get; set; }
    public string Name { get; set; }
    public byte SortIndex { get; set; }
}

public class CultureDTO
{
    public string CultureCode { get; set; }
    public string Name { get; set; }
    /// <summary>
    /// RightToLeft and Direction are stored separately, and nothing here derives one from the
    /// other.
    /// </summary>
    public bool RightToLeft { get; set; }
    public int SortingIndex { get; set; }
    public string Direction { get; set; }
}

public class FeatureDTO
{
    public int FeatureId { get; set; }
    public string Name { get; set; }
    public bool BrandLevel { get; set; }
    public decimal MonthlyCost { get; set; }
    public string GLCode { get; set; }
    public FeatureProviderType ProviderType { get; set; }
    public List<FeaturePermissionDTO> FeaturePermissions { get; set; } = new();
}

public class FeaturePermissionDTO
{
    /// <summary>
    /// A string, the same type as PermissionDTO.Id.
    /// </summary>
    public string PermissionId { get; set; }
}

public class AppMenuItemDTO
{
    public string Id { get; set; }
    public string Caption { get; set; }
    public string IconUrl { get; set; }
    public string IconCss { get; set; }
    public string ComponentUrl { get; set; }
    /// <summary>
    /// Nullable, so an entry can leave its expanded state unset.
    /// </summary>
    public bool? Expanded { get; set; }
    /// <summary>
    /// Entries form a tree through ParentId, which refers to another entry's Id.
    /// </summary>
    public string ParentId { get; set; }
}
