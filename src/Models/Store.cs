/*
 * Store form model whose data annotations check the address, zip, name, nickname, phone and
 * coordinates. Through the copying constructor it is also bound to a localizer and to a brand-name
 * lookup for read-only display properties. Instances from the parameterless constructor have
 * neither, so StoreStatus and BrandName return null for them. Alias, PhoneNum and DisplayName are
 * excluded from JSON.
 */
namespace App_ConsoleDx.Models;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Shared.ResourceFiles;
using Lib_Common.Shared.Model;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using System.Text.Json.Serialization;


public class Store
{
    /// <summary>
    /// Both fields are set only by the copying constructor and stay null otherwise; the derived
    /// properties check for that null.
    /// </summary>
    private readonly IStringLocalizer<Resource> _localizer;
    private readonly Dictionary<string, string> _brandsDict;

    public Store()
    {
    }

    /// <summary>
    /// Copies every settable property from the given store and keeps the localizer and brand
    /// lookup. The StoreFeatures list is shared by reference, so changes to it show in both
    /// objects.
    /// </summary>
    public Store(IStringLocalizer<Resource> localizer, Dictionary<string, string> brandsDict, Store store)
    {
        _localizer = localizer;
        _brandsDict = brandsDict;
        StoreKey = store.StoreKey;
        BrandId = store.BrandId;
        StoreCode = store.StoreCode;
        Name = store.Name;
        Address1 = store.Address1;
        City = store.City;
        State = store.State;
        Zip = store.Zip;
        Country = store.Country;
        Nickname = store.Nickname;
        Phone = store.Phone;
        StatusId = store.StatusId;
        Latitude = store.Latitude;
        Longitude = store.Longitude;
        OnlineOrderingUrl = store.OnlineOrderingUrl;
        HiddenOnline = store.HiddenOnline;
        TimeZone = store.TimeZone;
        RegionId = store.RegionId;
        StoreFeatures = store.StoreFeatures;
        IsRemoteAccessEnabled = store.IsRemoteAccessEnabled;
    }

    public string StoreKey { get; set; }
    public string BrandId { get; set; }
    public string StoreCode { get; set; }

    [Required]
    [Display(Name = "Street")]
    public string Address1 { get; set; }

    [Required]
    public string City { get; set; }
    public string State { get; set; }

    [Required]
    [RegularExpression(@"^\d{5}(?:[-\s]\d{4})?$", ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "ValidatorMsg_EnterZip")]
    public string Zip { get; set; }

    public string Country { get; set; }

    [Required]
    [StringLength(150, ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "ValidatorMsg_NameLimit")]
    public string Name { get; set; } = string.Empty;

    [Required]
    public string Nickname { get; set; }

    [Required(ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "ValidatorMsg_EnterPhoneNumber")]
    [RegularExpression(@"^([0-9]{10})$", ErrorMessageResourceType = typeof(Resource), ErrorMessageResourceName = "ValidatorMsg_Enter10DigitsPhoneNumber")]
    public string Phone { get; set; }

    public StoreStatus StatusId { get; set; }
    /// <summary>
    /// Uses the enum member's name as the resource key and returns the localized text.
    /// </summary>
    public string StoreStatus => _localizer == null ? null : _localizer[Enum.GetName(typeof(StoreStatus), StatusId)];
    public string TimeZone { get; set; }

    [Required]
    public double? Latitude { get; set; }

    [Required]
    public double? Longitude { get; set; }

    public string RegionId { get; set; }

    [OLOUriValidation]
    public string OnlineOrderingUrl { get; set; }
    public bool HiddenOnline { get; set; }
    public List<StoreFeature> StoreFeatures { get; set; } = new();
    public bool IsRemoteAccessEnabled { get; set; }

    // readonly properties
    public string BrandName
    {
        // Returns null without a lookup and an empty string when the brand id is not found. A null
        // BrandId throws ArgumentNullException from TryGetValue.
        get { return (_brandsDict == null) ? null : (_brandsDict.TryGetValue(BrandId, out var r) ? r : string.Empty); }
    }

    [JsonIgnore]
    public string Alias { get { return $"{StoreCode} - {Nickname}"; } }

    [JsonIgnore]
    public long? PhoneNum { get { return (long.TryParse(Phone, out var result) ? result : null); } }  // This is readonly, not to be biound in a dialog

    [JsonIgnore]
    public string DisplayName { get { return $"{StoreCode} - {Nickname}"; } }
}
