/*
 * Brand record that serves as a plain form model and, through its copying constructor, as a
 * wrapper bound to a lookup of databases keyed by id. Data annotations make the name and the five
 * URL fields required. Db and LogoUrl are worked out from other properties on each read and are
 * never stored.
 */
namespace App_ConsoleDx.Models;

using System.ComponentModel.DataAnnotations;
using static App_ConsoleDx.Features.Brands.Brands;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model;

public class Brand
{
    /// <summary>
    /// Set only by the copying constructor. It is null for instances made with the parameterless
    /// constructor, and then Db returns null.
    /// </summary>
    private readonly Dictionary<short, DaltatixDatabase> _dbDict;

    public Brand()
    {
    }

    /// <summary>
    /// Copies every settable property from the given brand and keeps the lookup for Db. A null
    /// brand throws NullReferenceException. The BrandFeatures list is shared by reference, not
    /// duplicated, so edits to it show in both objects.
    /// </summary>
    public Brand(Dictionary<short, DaltatixDatabase> dbDict, Brand brand)
    {
        _dbDict = dbDict;
        BrandId = brand.BrandId;
        Name = brand.Name;
        WebSiteUrl = brand.WebSiteUrl;
        OnlineOrderingUrl = brand.OnlineOrderingUrl;
        ContentFolderUrl = brand.ContentFolderUrl;
        PosUrlPrimary = brand.PosUrlPrimary;
        PosUrlSecondary = brand.PosUrlSecondary;
        PrimaryDatabaseId = brand.PrimaryDatabaseId;
        SecondaryDatabaseId = brand.SecondaryDatabaseId;
        TertiaryDatabaseId = brand.TertiaryDatabaseId;
        HasCorporateStore = brand.HasCorporateStore;
        StoreId = brand.StoreId;
        StoreKey = brand.StoreKey;
        Active = brand.Active;
        UpdatedById = brand.UpdatedById;
        UpdatedTime = brand.UpdatedTime;
        GrubHubId = brand.GrubHubId;
        Sharing = brand.Sharing;
        BrandFeatures = brand.BrandFeatures;
        BrandSharingGroups = brand.BrandSharingGroups;
    }

    public SharingSettings Sharing { get; set; } = new();
    public List<BrandFeature> BrandFeatures { get; set; } = new List<BrandFeature>();
    public BrandSharingGroups BrandSharingGroups { get; set; } = new BrandSharingGroups();
    public string BrandId { get; set; }

    [Required]
    public string Name { get; set; }

    /// <summary>
    /// Looks up PrimaryDatabaseId in the lookup on each read. It returns null if either the lookup
    /// or the id is missing; otherwise it returns that entry, e.g. id 3 gives _dbDict[3]. An id
    /// absent from the lookup throws KeyNotFoundException.
    /// </summary>
    public DaltatixDatabase Db => _dbDict == null || PrimaryDatabaseId is null ? null : _dbDict[(short)PrimaryDatabaseId];

    /// <summary>
    /// Plain concatenation: ContentFolderUrl "cdn/brand1" gives "cdn/brand1/logo.png", and a null
    /// folder gives "/logo.png".
    /// </summary>
    public string LogoUrl => ContentFolderUrl + "/logo.png";

    [Required]
    [UriValidation]
    [Display(Name = "Website URL")]
    public string WebSiteUrl { get; set; }

    [Required]
    [UriValidation]
    [Display(Name = "Online Ordering URL")]
    public string OnlineOrderingUrl { get; set; }

    [Required]
    [UriValidation]
    [Display(Name = "Content Folder URL")]
    public string ContentFolderUrl { get; set; }

    [Required]
    [UriValidation]
    [Display(Name = "POS Primary URL")]
    public string PosUrlPrimary { get; set; }

    [Required]
    [UriValidation]
    [Display(Name = "POS Secondary URL")]
    public string PosUrlSecondary { get; set; }

    public short? PrimaryDatabaseId { get; set; }
    public short? SecondaryDatabaseId { get; set; }
    public short? TertiaryDatabaseId { get; set; }
    public int? StoreId { get; set; }
    public string StoreKey { get; set; }
    public bool HasCorporateStore { get; set; }
    public bool Active { get; set; }
    public string UpdatedById { get; set; }
    public DateTime UpdatedTime { get; set; }
    public int? GrubHubId { get; set; }
}
