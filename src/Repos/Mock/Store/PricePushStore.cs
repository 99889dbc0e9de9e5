/*
 * Supplies fixed sample data for price pushes, price groups, item categories and a push-creation
 * request. Each set is held as a raw JSON string literal, and each property turns its string into
 * typed objects with Newtonsoft.Json. Every read of a property parses the string again and returns
 * a new object graph. A caller can therefore change what it gets back without affecting later
 * reads. The fields have no other shared state, and the properties can be called in any order.
 */
using System.Diagnostics.CodeAnalysis;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos.Mock.Store;

[ExcludeFromCodeCoverage]
public partial class PricePushStore
{
    /// <summary>
    /// Holds five push records. Each record's Code matches its Info.PushId. The Meta block carries
    /// the filter and date settings, and the Info block carries per-push and per-store counts.
    /// Several codes also appear as Id values in the price group data below; the first push, for
    /// example, matches the group named Chilli. The timestamps end in Z, so Newtonsoft reads them
    /// as UTC values. PushCompletedAtUtc and PriceGroupId are null in every record here, so the
    /// matching DTO members must accept null. The last record has AllItems set to false and every
    /// count at zero.
    /// </summary>
    private static readonly string _pricePushesJson = """
[
    {
      "Code": "65c3a4038a7fdc51a887a5c1",
      "Meta": {
        "PushCreatedAtUtc": "2024-02-08T15:14:40.2939214Z",
        "PushCompletedAtUtc": null,
        "PushStatus": "Completed",
        "FromDate": "2024-02-08T15:14:40.2549325Z",
        "EffectiveDate": "2024-02-10T15:14:40.2549378Z",
        "PriceSourceStoreId": "STORE01",
        "PriceGroupId": null,
        "StorePriceSource": "Group",
        "ItemCategories": {
          "PriceCategoryFilter": [],
          "PriceCategory05Filter": [],
          "PriceCategory10Fitler": [],
          "PriceCategory14Filter": [],
          "PriceCategory15Filter": [],
          "AllItems": true
        }
      },
      "Info": {
        "PushId": "65c3a4038a7fdc51a887a5c1",
        "TotalItemCount": 210,
        "ItemCountCreated": 210,
        "ItemCountSent": 0,
        "ItemCountFailed": 0,
        "Stores": [
          {
            "StoreId": "STORE01",
            "ItemCountSent": 0,
            "ItemCountFailed": 0
          }
        ]
      }
    },
    {
      "Code": "65b66c39bc0a7c749a054d98",
      "Meta": {
        "PushCreatedAtUtc": "2024-01-30T21:08:25.5156457Z",
        "PushCompletedAtUtc": null,
        "PushStatus": "Completed",
        "FromDate": "2024-01-30T21:08:25.514645Z",
        "EffectiveDate": "2024-02-01T21:08:25.5146459Z",
        "PriceSourceStoreId": "STORE01",
        "PriceGroupId": null,
        "StorePriceSource": "Group",
        "ItemCategories": {
          "PriceCategoryFilter": [],
          "PriceCategory05Filter": [],
          "PriceCategory10Fitler": [],
          "PriceCategory14Filter": [],
          "PriceCategory15Filter": [],
          "AllItems": true
        }
      },
      "Info": {
        "PushId": "65b66c39bc0a7c749a054d98",
        "TotalItemCount": 22,
        "ItemCountCreated": 22,
        "ItemCountSent": 18,
        "ItemCountFailed": 0,
        "Stores": [
          {
            "StoreId": "STORE01",
            "ItemCountSent": 18,
            "ItemCountFailed": 0
          }
        ]
      }
    },
    {
      "Code": "65b663978ae7e7f418964b08",
      "Meta": {
        "PushCreatedAtUtc": "2024-01-30T20:47:35.4991493Z",
        "PushCompletedAtUtc": null,
        "PushStatus": "Completed",
        "FromDate": "2024-01-30T20:47:35.4991569Z",
        "EffectiveDate": "2024-01-31T20:47:35.4991575Z",
        "PriceSourceStoreId": "STORE01",
        "PriceGroupId": null,
        "StorePriceSource": "Group",
        "ItemCategories": {
          "PriceCategoryFilter": [],
          "PriceCategory05Filter": [],
          "PriceCategory10Fitler": [],
          "PriceCategory14Filter": [],
          "PriceCategory15Filter": [],
          "AllItems": true
        }
      },
      "Info": {
        "PushId": "65b663978ae7e7f418964b08",
        "TotalItemCount": 22,
        "ItemCountCreated": 22,
        "ItemCountSent": 18,
        "ItemCountFailed": 0,
        "Stores": [
          {
            "StoreId": "STORE01",
            "ItemCountSent": 18,
            "ItemCountFailed": 0
          }
        ]
      }
    },
    {
      "Code": "65b66377fa0d759ccf02ba53",
      "Meta": {
        "PushCreatedAtUtc": "2024-01-30T20:47:03.4946692Z",
        "PushCompletedAtUtc": null,
        "PushStatus": "Completed",
        "FromDate": "2024-01-30T20:47:03.4946876Z",
        "EffectiveDate": "2024-01-31T20:47:03.4946879Z",
        "PriceSourceStoreId": "STORE01",
        "PriceGroupId": null,
        "StorePriceSource": "Group",
        "ItemCategories": {
          "PriceCategoryFilter": [],
          "PriceCategory05Filter": [],
          "PriceCategory10Fitler": [],
          "PriceCategory14Filter": [],
          "PriceCategory15Filter": [],
          "AllItems": true
        }
      },
      "Info": {
        "PushId": "65b66377fa0d759ccf02ba53",
        "TotalItemCount": 22,
        "ItemCountCreated": 22,
        "ItemCountSent": 18,
        "ItemCountFailed": 0,
        "Stores": [
          {
            "StoreId": "STORE01",
            "ItemCountSent": 18,
            "ItemCountFailed": 0
          }
        ]
      }
    },
    {
      "Code": "65b663039678f1907178fa35",
      "Meta": {
        "PushCreatedAtUtc": "2024-01-30T20:45:07.143844Z",
        "PushCompletedAtUtc": null,
        "PushStatus": "Completed",
        "FromDate": "2024-01-30T20:45:07.1438515Z",
        "EffectiveDate": "2024-01-31T20:45:07.1438524Z",
        "PriceSourceStoreId": "STORE01",
        "PriceGroupId": null,
        "StorePriceSource": "Group",
        "ItemCategories": {
          "PriceCategoryFilter": [],
          "PriceCategory05Filter": [],
          "PriceCategory10Fitler": [],
          "PriceCategory14Filter": [],
          "PriceCategory15Filter": [],
          "AllItems": false
        }
      },
      "Info": {
        "PushId": "65b663039678f1907178fa35",
        "TotalItemCount": 0,
        "ItemCountCreated": 0,
        "ItemCountSent": 0,
        "ItemCountFailed": 0,
        "Stores": [
          {
            "StoreId": "STORE01",
            "ItemCountSent": 0,
            "ItemCountFailed": 0
          }
        ]
      }
    }
]
""";

    /// <summary>
    /// Holds eight price groups, each with a possibly empty Events array. Each Duration string uses
    /// the days.hours:minutes:seconds form that TimeSpan parses. In the Chilli event, for instance,
    /// Start and End are seven days apart at the same time of day, which gives 7.00:00:00. Duration
    /// is stored next to Start and End rather than computed, so editing either date without
    /// updating Duration leaves the two out of step. Two different groups share one event Id.
    /// </summary>
    private static readonly string _priceGroupStoreKeyJson = """
[
    {
      "Id": "65b663039678f1907178fa35",
      "Name": "Promo Not Running",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": []
    },
    {
      "Id": "65b663377fa0d759ccf02ba53",
      "Name": "Promo No Start",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": [
        {
          "Start": "2024-01-19T21:06:36Z",
          "End": "2024-01-30T21:06:36Z",
          "PromoType": "Normal",
          "Duration": "11.00:00:00",
          "Id": "65b662dc8610f9bca928b1c0",
          "Name": "Promo Event 1707157199314"
        }
      ]
    },
    {
      "Id": "65b663978ae7e7f418964b08",
      "Name": "Promo Event 1",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": [
        {
          "Start": "2024-01-20T00:00:00Z",
          "End": "2024-01-31T20:47:35Z",
          "PromoType": "Special",
          "Duration": "11.20:47:35",
          "Id": "65b662dc8610f9bca928b1c0",
          "Name": "Promo Event 1707157199314"
        }
      ]
    },
    {
      "Id": "65b66c39bc0a7c749a054d98",
      "Name": "Promo New",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": [
        {
          "Start": "2024-01-28T00:00:00Z",
          "End": "2024-01-29T23:59:59Z",
          "PromoType": "Normal",
          "Duration": "1.23:59:59",
          "Id": "65b66971abb1ac38230e8db2",
          "Name": "Promo Event New Event 17"
        }
      ]
    },
    {
      "Id": "65b66ab783ab600a910f02cc",
      "Name": "Promo New Event 175",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": []
    },
    {
      "Id": "65c3a4038a7fdc51a887a5c1",
      "Name": "Chilli",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": [
        {
          "Start": "2024-02-16T14:06:18Z",
          "End": "2024-02-23T14:06:18Z",
          "PromoType": "Special",
          "Duration": "7.00:00:00",
          "Id": "65b66d8a86196760953d3492",
          "Name": "Promo Event UAT"
        }
      ]
    },
    {
      "Id": "65c69b749a305d40b724b601",
      "Name": "50%",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": []
    },
    {
      "Id": "65cc09172f033db20f019992",
      "Name": "promosa",
      "StorePriceSource": "Group",
      "StoreRankId": null,
      "Events": [
        {
          "Start": "2024-01-26T12:29:37Z",
          "End": "2024-02-29T12:29:37Z",
          "PromoType": "Special",
          "Duration": "34.00:00:00",
          "Id": "65b66d1386196760953d3452",
          "Name": "Promo Once Off 1707518954669"
        }
      ]
    }
]
""";

    /// <summary>
    /// Holds sixteen categories, each with only a code and an English description. The codes are
    /// strings, so leading zeros such as "007" and mixed forms such as "1S" survive deserialization
    /// unchanged. The array is not sorted by code, so any ordering a caller needs must be applied
    /// after reading.
    /// </summary>
    private static readonly string _itemCategoryJson = """
    [
    {
      "Code": "01",
      "DescriptionEn": "101"
    },
    {
      "Code": "123",
      "DescriptionEn": "Remote 1"
    },
    {
      "Code": "007",
      "DescriptionEn": "All J Cloths"
    },
    {
      "Code": "003",
      "DescriptionEn": "All Tomato Sauce"
    },
    {
      "Code": "004",
      "DescriptionEn": "All Tomatoes"
    },
    {
      "Code": "124",
      "DescriptionEn": "Randburg promo"
    },
    {
      "Code": "1S",
      "DescriptionEn": "Remote S1"
    },
    {
      "Code": "006",
      "DescriptionEn": "All Brinjals"
    },
    {
      "Code": "1F",
      "DescriptionEn": "Remote F 1"
    },
    {
      "Code": "11",
      "DescriptionEn": "1A"
    },
    {
      "Code": "8F",
      "DescriptionEn": "Category 8F"
    },
    {
      "Code": "101",
      "DescriptionEn": "Test"
    },
    {
      "Code": "005",
      "DescriptionEn": "All Fruits T"
    },
    {
      "Code": "010",
      "DescriptionEn": "These items are for Specials on the items"
    },
    {
      "Code": "008",
      "DescriptionEn": "All Beef Roasts"
    },
    {
      "Code": "11S",
      "DescriptionEn": "Remote S11"
    }
]
""";

    /// <summary>
    /// Holds a single push request rather than a list. It has no Code, PushId, PushStatus or
    /// creation timestamps, so those DTO members keep their default values after parsing.
    /// PriceGroupId refers to the Chilli group Id. The store entry carries a ResultMsg key that the
    /// stored pushes do not have. TotalItemCount is set while the other counts start at zero.
    /// </summary>
    private static readonly string _createPricePushJson = """
{
  "Meta": {
    "StorePriceSource": "Group",
    "PriceGroupId": "65c3a4038a7fdc51a887a5c1",
    "PriceSourceStoreId": "STORE01",
    "ItemCategories": {
      "PriceCategoryFilter": [],
      "PriceCategory05Filter": [],
      "PriceCategory10Fitler": [],
      "PriceCategory14Filter": [],
      "PriceCategory15Filter": [],
      "AllItems": true
    },
    "FromDate": "2024-02-11T11:42:11.556Z",
    "EffectiveDate": "2024-02-13T11:42:11.556Z"
  },
  "Info": {
    "TotalItemCount": 104,
    "ItemCountCreated": 0,
    "ItemCountSent": 0,
    "ItemCountFailed": 0,
    "Stores": [
      {
        "ItemCountSent": 0,
        "ItemCountFailed": 0,
        "StoreId": "STORE01",
        "ResultMsg": ""
      }
    ]
  }
}
""";
    
    /// <summary>
    /// Parses the push list on every access, so two reads return separate lists with equal content.
    /// The null-forgiving operator only silences the compiler. DeserializeObject returns null for
    /// JSON that is literally null, so the JSON must stay a non-null array. Under default settings,
    /// a JSON key with no matching DTO member is skipped without an error, so renaming a key here
    /// silently drops its value.
    /// </summary>
    public static List<PushTypedDTO<PricePushMeta, PricePushInfo>> PricePushes => 
        JsonConvert
            .DeserializeObject<List<PushTypedDTO<PricePushMeta, PricePushInfo>>>(_pricePushesJson)!;

    /// <summary>
    /// Exposes the groups as IEnumerable, but each access still parses the whole JSON string at
    /// once rather than lazily. Callers that enumerate the result several times should hold one
    /// instance instead of reading the property again.
    /// </summary>
    public static IEnumerable<PriceGroupDTO> PriceGroups =>
        JsonConvert
            .DeserializeObject<IEnumerable<PriceGroupDTO>>(_priceGroupStoreKeyJson)!;
    
    /// <summary>
    /// Returns a new list of the sixteen categories on each read. Adding to or removing from that
    /// list does not change the stored JSON or what the next call returns.
    /// </summary>
    public static List<ItemCategoryDTO> ItemCats => 
        JsonConvert
            .DeserializeObject<List< ItemCategoryDTO>>(_itemCategoryJson)!;

    /// <summary>
    /// Parses the single request object. Because it is freshly built on each access, a caller can
    /// fill in the missing identifiers or status before use without affecting other callers or
    /// later reads.
    /// </summary>
    public static PushTypedDTO<PricePushMeta, PricePushInfo> CreatePricePush =>
        JsonConvert
            .DeserializeObject<PushTypedDTO<PricePushMeta, PricePushInfo>>(_createPricePushJson)!;
}
