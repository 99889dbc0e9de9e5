/*
 * Supplies fixed sample store records for the mock repositories by parsing JSON text embedded in
 * the class into DTOs. Each property runs Newtonsoft.Json over its own string on every read, so
 * each call returns a new object and a caller can change it without affecting later reads. One
 * string feeds the saved-store DTO and the other feeds the store creation DTO, which carries group
 * settings and a feature list. The two strings are the only state the class holds.
 */
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store {
    /// <summary>
    /// The attribute tells code coverage tools to leave this class out of their totals, since it
    /// holds sample data and no logic.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class CreateStoresStore {
		/// <summary>
		/// Returns a store shaped like a saved record, with a store key already filled in.
		/// </summary>
		public static StoreDTO CreatedStore {
			// The JSON keys here are camelCase; Newtonsoft's default matching of property names
			// ignores case, so they can still bind to the DTO's properties without extra settings.
			get { return JsonConvert.DeserializeObject<StoreDTO>(createdStoreJson); }
		}

		/// <summary>
		/// Returns the payload used to create a store, parsed anew on each read like the property
		/// above.
		/// </summary>
		public static StorePos_CreateDTO PosCreateStore {
			get { return JsonConvert.DeserializeObject<StorePos_CreateDTO>(PosCreateStoreJson); }
		}

		/// <summary>
		/// The closing quotes of this raw string literal sit at column zero, so no indentation is
		/// stripped and the spaces before the opening brace stay in the text, which the JSON parser
		/// skips. StoreCode is an empty string and storeFeatures an empty array. The phone number
		/// appears twice, as the string "phone" and as the number "phoneNum".
		/// </summary>
		static string createdStoreJson = """
            {
    "storeKey": "ULVD6",
    "brandId": "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b",
    "storeCode": "",
    "name": "Test Store",
    "address1": "Test Street",
    "city": "Test City 1",
    "state": "CA",
    "zip": "95209",
    "country": "USA",
    "nickname": "Test Store",
    "phone": "1234567890",
    "statusId": 1,
    "regionId": "US-CA",
    "timeZone": "Pacific Standard Time",
    "storeFeatures": [],
    "alias": " - Test Store",
    "phoneNum": 1234567890
}
""";

		/// <summary>
		/// Each group setting comes as a triple of Id, Name and CopyFromStore keys. All Names are
		/// empty strings. Every Id is -2 and every copy value is "-1", except the customer and
		/// culture groups, whose Id is 1001; the culture copy value is null. Features holds five
		/// entries, each repeating its FeatureId and MonthlyCost inside a nested Feature object,
		/// with StoreFeatureId null in all of them. Only FeatureId 3 has Purchased and
		/// ForceChainWide set to true. Latitude and Longitude are both 123.
		/// </summary>
		static string PosCreateStoreJson = """
            {
    "IsFirstCorporateStore": false,
    "BrandId": "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b",
    "StoreCode": "",
    "Name": "Test Store",
    "Nickname": "Test Store",
    "Address1": "Test Street",
    "City": "Test City 1",
    "State": "CA",
    "Zip": "95209",
    "Country": "USA",
    "Phone": "1234567890",
    "StatusId": 1,
    "RegionId": "US-CA",
    "TimeZone": "Pacific Standard Time",
    "Latitude": 123,
    "Longitude": 123,
    "OnlineOrderingUrl": "https://www.examplestore.com/",
    "HiddenOnline": false,
    "StoreCommentVoidReasonGroupId": -2,
    "StoreCommentVoidReasonGroupName": "",
    "StoreCommentVoidReasonCopyFromStore": "-1",
    "StoreCustomerGroupId": 1001,
    "StoreCustomerGroupName": "",
    "StoreCustomerCopyFromStore": "-1",
    "StoreCustomerCreditGroupId": -2,
    "StoreCustomerCreditGroupName": "",
    "StoreCustomerCreditCopyFromStore": "-1",
    "StoreCultureGroupId": 1001,
    "StoreCultureGroupName": "",
    "StoreCultureCopyFromStore": null,
    "StoreEmployeeGroupId": -2,
    "StoreEmployeeGroupName": "",
    "StoreEmployeeCopyFromStore": "-1",
    "StoreFundraiserGroupId": -2,
    "StoreFundraiserGroupName": "",
    "StoreFundraiserCopyFromStore": "-1",
    "StoreGiftCardGroupId": -2,
    "StoreGiftCardGroupName": "",
    "StoreGiftCardCopyFromStore": "-1",
    "StoreAccountGroupId": -2,
    "StoreAccountGroupName": "",
    "StoreAccountCopyFromStore": "-1",
    "StoreKitchenTagGroupId": -2,
    "StoreKitchenTagGroupName": "",
    "StoreKitchenTagCopyFromStore": "-1",
    "StoreLoyaltyGroupId": -2,
    "StoreLoyaltyGroupName": "",
    "StoreLoyaltyCopyFromStore": "-1",
    "StoreMenuGroupId": -2,
    "StoreMenuGroupName": "",
    "StoreMenuCopyFromStore": "-1",
    "StorePermissionGroupId": -2,
    "StorePermissionGroupName": "",
    "StorePermissionCopyFromStore": "-1",
    "StorePaidoutGroupId": -2,
    "StorePaidoutGroupName": "",
    "StorePaidoutCopyFromStore": "-1",
    "StorePositionGroupId": -2,
    "StorePositionGroupName": "",
    "StorePositionCopyFromStore": "-1",
    "StoreServiceChargeGroupId": -2,
    "StoreServiceChargeGroupName": "",
    "StoreServiceChargeCopyFromStore": "-1",
    "StoreTaxGroupId": -2,
    "StoreTaxGroupName": "",
    "StoreTaxCopyFromStore": "-1",
    "StoreUpSaleGroupId": -2,
    "StoreUpSaleGroupName": "",
    "StoreUpSaleCopyFromStore": "-1",
    "StoreMenuLayoutGroupId": -2,
    "StoreMenuLayoutGroupName": "",
    "StoreMenuLayoutCopyFromStore": "-1",
    "StoreOrderNotificationsGroupId": -2,
    "StoreOrderNotificationsGroupName": "",
    "StoreOrderNotificationsCopyFromStore": "-1",
    "StoreMenuPriceGroupId": -2,
    "StoreMenuPriceGroupName": "",
    "StoreMenuPriceCopyFromStore": "-1",
    "StoreOrderFlowGroupId": -2,
    "StoreOrderFlowGroupName": "",
    "StoreOrderFlowCopyFromStore": "-1",
    "StoreLaborForecastGroupId": -2,
    "StoreLaborForecastGroupName": "",
    "StoreLaborForecastCopyFromStore": "-1",
    "Features": [
        {
            "StoreFeatureId": null,
            "FeatureId": 6,
            "MonthlyCost": 59.99,
            "Feature": {
                "FeatureId": 6,
                "Name": "Core Station",
                "BrandLevel": false,
                "MonthlyCost": 59.99,
                "GLCode": "CS",
                "ProviderType": 0
            },
            "Purchased": false,
            "ForceChainWide": false
        },
        {
            "StoreFeatureId": null,
            "FeatureId": 3,
            "MonthlyCost": 10,
            "Feature": {
                "FeatureId": 3,
                "Name": "Delivery - Door Dash",
                "BrandLevel": true,
                "MonthlyCost": 10,
                "GLCode": "DDASH",
                "ProviderType": 1
            },
            "Purchased": true,
            "ForceChainWide": true
        },
        {
            "StoreFeatureId": null,
            "FeatureId": 4,
            "MonthlyCost": 7.9,
            "Feature": {
                "FeatureId": 4,
                "Name": "BI",
                "BrandLevel": false,
                "MonthlyCost": 7.9,
                "GLCode": "BI",
                "ProviderType": 0
            },
            "Purchased": false,
            "ForceChainWide": false
        },
        {
            "StoreFeatureId": null,
            "FeatureId": 7,
            "MonthlyCost": 1.12,
            "Feature": {
                "FeatureId": 7,
                "Name": "User Fee",
                "BrandLevel": false,
                "MonthlyCost": 1.12,
                "GLCode": "UF",
                "ProviderType": 0
            },
            "Purchased": false,
            "ForceChainWide": false
        },
        {
            "StoreFeatureId": null,
            "FeatureId": 8,
            "MonthlyCost": 12.14,
            "Feature": {
                "FeatureId": 8,
                "Name": "Surveys",
                "BrandLevel": false,
                "MonthlyCost": 12.14,
                "GLCode": "SURV",
                "ProviderType": 0
            },
            "Purchased": false,
            "ForceChainWide": false
        }
    ]
}
""";
	}
}
