/*
 * Holds fixed JSON payloads for coupons, coupon pushes, coupon codes, store details and code
 * channels, and exposes each one as a static property that turns the text into typed objects with
 * Newtonsoft.Json. Nothing changes after type initialization: each payload is a static readonly
 * string, and each getter deserializes its string again on every access. Callers therefore get a
 * new object graph each time and can change it freely without affecting later reads. No call order
 * is required and the properties are independent of each other, though most payloads use coupon
 * 168 as the parent coupon, so results from different properties can be matched on that id.
 */
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Model.Coupon;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
    /// <summary>
    /// The attribute makes coverage tools skip this class. The class holds no instance data, and
    /// every member except the constructor is static.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class CouponManagementStore
    {
        /// <summary>
        /// One-element JSON array: push 1000, whose coupon push info points at parent coupon 168
        /// with a 52.3 value under the MYR key of discountAmountMap. It has no activation entries,
        /// and its meta record is neither draft nor released. Read by CouponPushes.
        /// </summary>
        private static readonly string _pushedDTOsJson = "[{\"id\":1000,\"hash\":\"sqtvd7\",\"inAppPushInfo\":null,\"couponPushInfo\":{\"id\":1000,\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":52.3,\"discountPercent\":null,\"discountAmountMap\":{\"MYR\":52.3}},\"parentCouponCodes\":[],\"activationInfo\":[],\"hash\":\"76227e\"},\"couponPushMeta\":{\"id\":0,\"isDraft\":false,\"changelog\":\"Created\",\"isReleased\":false,\"dateCreateUtc\":\"2024-03-26T04:18:27.243153Z\",\"dateUpdatedUtc\":\"2024-03-26T04:18:27.245078Z\",\"hash\":\"5rn9np\"},\"pushRetry\":[],\"disabledStaffInstanceIDList\":[],\"hash\":\"qmrtpl\",\"pushToLoyaltyPlayer\":null}]";
        /// <summary>
        /// Global editor data for coupon 168: two unused codes and three staff entries, each with
        /// its own list of QR code values (one, one and three values, five in all). Its
        /// discountAmountMap is empty, unlike the push list, which carries 52.3 MYR for the same
        /// coupon. Read by GlobalEditData.
        /// </summary>
        private static readonly string _couponPushGlobalEditorData = "{\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{}},\"unusedCouponCodes\":[\"CodeAAAAc\",\"CodeAAAAa\"],\"unusedCouponCodesStaff\":[{\"staff\":{\"name\":\"user._signUp\",\"isActive\":true,\"isDeleted\":false,\"id\":1000,\"createdUtc\":\"2024-08-27T09:05:36.706222Z\",\"updatedUtc\":\"2024-08-27T09:05:36.706746Z\",\"hash\":\"lf895f\"},\"staffQRCodeValueList\":[{\"qrCodeValue\":\"TQ169CG_169\"}]},{\"staff\":{\"name\":\"admin\",\"isActive\":true,\"isDeleted\":false,\"id\":1,\"createdUtc\":\"2024-08-27T09:05:36.645177Z\",\"updatedUtc\":\"2024-08-27T09:05:36.645182Z\",\"hash\":\"knuf80\"},\"staffQRCodeValueList\":[{\"qrCodeValue\":\"TQ169DG_170\"}]},{\"staff\":{\"name\":\"DevEnv\",\"isActive\":true,\"isDeleted\":false,\"id\":999,\"createdUtc\":\"2024-08-27T09:05:36.702609Z\",\"updatedUtc\":\"2024-08-27T09:05:36.702613Z\",\"hash\":\"qh5t2w\"},\"staffQRCodeValueList\":[{\"qrCodeValue\":\"TQ169AG_166\"},{\"qrCodeValue\":\"TQ169BG_167\"},{\"qrCodeValue\":\"TQ169CG_168\"}]}],\"discountAmountMap\":{},\"hash\":\"z1e4bh\"}";
        /// <summary>
        /// Edit data for push 1001 on coupon 168. It repeats the 52.3 MYR discount seen in the push
        /// list and has no activation entries. Read by CouponEditData.
        /// </summary>
        private static readonly string _getCouponEditDataJson = "{\"id\":1001,\"activationInfo\":[],\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":52.3,\"discountPercent\":null,\"discountAmountMap\":{\"MYR\":52.3}},\"parentCouponCodes\":[],\"hash\":\"8aa0dd\"}";
        /// <summary>
        /// The lang=json marker only tells IDE tooling to treat the literal as JSON and has no
        /// effect at runtime. Coupon 29 nests a parentCouponPush that carries both pushInfo (id 29)
        /// and pushMeta (id 265, released, company 11), and the same staff record appears in both
        /// places. createdByStaff_Id is a quoted string here, so it only parses if the target
        /// property accepts that form.
        /// </summary>
        private static readonly string _getCouponJson = /*lang=json*/ "{\"id\":29,\"couponCodes\":[],\"hash\":\"0a3f92\",\"c_BrandID\":51,\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{},\"entityOwner_CompanyId\":null,\"parentCouponPush\":{\"id\":29,\"activationInfo\":[],\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{}},\"parentCouponCodes\":[],\"hash\":\"76227e\",\"parentPush\":null,\"parentCoupon_Id\":168,\"pushMeta_Id\":265,\"pushInfo_Id\":29,\"createdByStaff\":{\"name\":\"user._signUp\",\"isActive\":true,\"isDeleted\":false,\"id\":99,\"createdUtc\":\"2024-06-21T06:36:33.42751Z\",\"updatedUtc\":\"2024-06-21T06:36:33.427535Z\",\"hash\":\"dgeaae\"},\"createdByStaff_Id\":\"99\",\"updatedByStaff_Id\":null,\"pushInfo\":{\"id\":29,\"couponPushes\":[],\"hash\":\"9k08ye\",\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":52.3,\"discountPercent\":null,\"discountAmountMap\":{\"MYR\":52.3}},\"parentCoupon_Id\":168},\"pushMeta\":{\"id\":265,\"parentPush\":null,\"createdByStaff\":{\"name\":\"user._signUp\",\"isActive\":true,\"isDeleted\":false,\"id\":99,\"createdUtc\":\"2024-06-21T06:36:33.42751Z\",\"updatedUtc\":\"2024-06-21T06:36:33.427535Z\",\"hash\":\"dgeaae\"},\"createdByStaff_Id\":\"99\",\"updatedByStaff_Id\":null,\"changedLog\":\"added from endpoints\",\"isReleased\":true,\"companyId\":11,\"dateCreateUtc\":\"2024-06-21T06:47:44.773091Z\",\"dateUpdatedUtc\":\"2024-06-21T06:47:44.773254Z\",\"hash\":\"yhzdf1\"}},\"parentCoupon_Id\":168,\"entityOwner_CompanyId\":0}";
        /// <summary>
        /// Push 1005 has exactly one activation entry (id 1001), flagged to notify on schedule
        /// error. That entry has no coupon code attached: couponCode is null and couponCode_Id is
        /// 0. Read by PushedCouponSched.
        /// </summary>
        private static readonly string _createCouponPushNoCodeActivationSched = "{\"id\":1005,\"hash\":\"pq4i1j\",\"inAppPushInfo\":null,\"couponPushInfo\":{\"id\":1005,\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{}},\"parentCouponCodes\":[],\"activationInfo\":[{\"id\":1001,\"isNotifyOnScheduleError\":true,\"scheduleErrorSupportEmail\":\"schedule-support@mail.example\",\"pushInfo\":null,\"pushInfo_Id\":0,\"pushMeta_Id\":0,\"hash\":\"ue9rs2\",\"parentPushInfo\":null,\"parentCouponPushInfo\":null,\"couponCode\":null,\"couponCode_Id\":0,\"userAbi\":null,\"targetForCoupon\":null}],\"hash\":\"76227e\"},\"couponPushMeta\":{\"id\":0,\"isDraft\":false,\"changelog\":\"Edited, added schedule datetime\",\"isReleased\":false,\"dateCreateUtc\":\"2024-03-26T04:19:24.666804Z\",\"dateUpdatedUtc\":\"2024-03-26T04:19:24.667714Z\",\"hash\":\"qcei2d\"},\"pushRetry\":[],\"disabledStaffInstanceIDList\":[],\"hash\":\"qmrtpl\",\"pushToLoyaltyPlayer\":null}";
        /// <summary>
        /// Push 1006 differs from push 1005 by having an empty activationInfo array, its own info
        /// hash and a different changelog. Read by PushedCouponNow.
        /// </summary>
        private static readonly string _couponPushEditNow = "{\"id\":1006,\"hash\":\"lo5p15\",\"inAppPushInfo\":null,\"couponPushInfo\":{\"id\":1006,\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{}},\"parentCouponCodes\":[],\"activationInfo\":[],\"hash\":\"dja683\"},\"couponPushMeta\":{\"id\":0,\"isDraft\":false,\"changelog\":\"Edited with no schedule datetime\",\"isReleased\":false,\"dateCreateUtc\":\"2024-03-26T04:20:38.466763Z\",\"dateUpdatedUtc\":\"2024-03-26T04:20:38.467601Z\",\"hash\":\"rcqncq\"},\"pushRetry\":[],\"disabledStaffInstanceIDList\":[],\"hash\":\"qmrtpl\",\"pushToLoyaltyPlayer\":null}";
        /// <summary>
        /// Push 1004 has the same single activation entry as push 1005 but a different changelog.
        /// Its dateUpdatedUtc is about a minute after dateCreateUtc, while in the other push
        /// payloads the two times are within a millisecond. Read by PushedCouponUndo.
        /// </summary>
        private static readonly string _couponPushUndo = "{\"id\":1004,\"hash\":\"pq4i1j\",\"inAppPushInfo\":null,\"couponPushInfo\":{\"id\":1004,\"parentCoupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{}},\"parentCouponCodes\":[],\"activationInfo\":[{\"id\":1001,\"isNotifyOnScheduleError\":true,\"scheduleErrorSupportEmail\":\"schedule-support@mail.example\",\"pushInfo\":null,\"pushInfo_Id\":0,\"pushMeta_Id\":0,\"hash\":\"ue9rs2\",\"parentPushInfo\":null,\"parentCouponPushInfo\":null,\"couponCode\":null,\"couponCode_Id\":0,\"userAbi\":null,\"targetForCoupon\":null}],\"hash\":\"76227e\"},\"couponPushMeta\":{\"id\":0,\"isDraft\":false,\"changelog\":\"Edited, undo schedule datetime\",\"isReleased\":false,\"dateCreateUtc\":\"2024-03-26T04:23:45.610233Z\",\"dateUpdatedUtc\":\"2024-03-26T04:24:43.044741Z\",\"hash\":\"8nabj6\"},\"pushRetry\":[],\"disabledStaffInstanceIDList\":[],\"hash\":\"qmrtpl\",\"pushToLoyaltyPlayer\":null}";
        /// <summary>
        /// Two codes, ids 997 and 998, both belong to coupon 168 and are owned by company 11. Each
        /// has one activation (ids 1 and 2) and an embedded user object. Their coupon values are
        /// 9.5 and 22.8, and both have a promo value of 8.4. Read by CouponCodeBy168.
        /// </summary>
        private static readonly string _couponCodeById168 = "[{\"id\":997,\"code\":\"CodeAAAAb\",\"createdByCompanyId\":11,\"coupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{},\"entityOwner_CompanyId\":0},\"coupon_Id\":168,\"couponCodeActivations\":[{\"id\":1,\"activateCouponPushInfoOnSuccess\":false,\"activateCouponPushInfo\":null,\"activateCouponPushInfo_Id\":0,\"pushInfo\":null,\"pushInfo_Id\":0,\"pushMeta_Id\":0,\"hash\":\"59i2kr\",\"parentPushInfo\":null,\"parentCouponPushInfo\":null,\"couponCode\":null,\"couponCode_Id\":1,\"userAbi\":null,\"targetForCoupon\":null}],\"qrCodeInstances\":[],\"couponValue\":9.5,\"isCouponValueNegative\":false,\"promoCodeValue\":8.4,\"inSufficientProductPurchaseErrorValue\":0.0,\"claimedByUser_Id\":null,\"claimedByUser\":{\"id\":1,\"isActive\":true,\"isDeleted\":false,\"isBanned\":false,\"point\":0.0,\"hash\":\"fvo8me\",\"user_Events\":[],\"user_Badges\":[],\"userFcm_UserDevices\":[],\"user_CouponCodes\":[],\"annotator_Assessments\":[],\"createdUtc\":\"2024-03-26T02:32:17.936329Z\",\"updatedUtc\":\"2024-03-26T02:32:17.936824Z\"},\"claimedDateUtc\":null,\"c_BrandID\":0,\"id_Platform\":1,\"hash\":\"cfa51b\",\"entityOwner_CompanyId\":11},{\"id\":998,\"code\":\"CodeAAAAc\",\"createdByCompanyId\":11,\"coupon\":{\"id\":168,\"couponCodes\":[],\"hash\":\"0a3f92\",\"couponStoreDetails\":[],\"couponStore\":null,\"discountAmount\":null,\"discountPercent\":null,\"discountAmountMap\":{},\"entityOwner_CompanyId\":0},\"coupon_Id\":168,\"couponCodeActivations\":[{\"id\":2,\"activateCouponPushInfoOnSuccess\":false,\"activateCouponPushInfo\":null,\"activateCouponPushInfo_Id\":0,\"pushInfo\":null,\"pushInfo_Id\":0,\"pushMeta_Id\":0,\"hash\":\"59i2kr\",\"parentPushInfo\":null,\"parentCouponPushInfo\":null,\"couponCode\":null,\"couponCode_Id\":2,\"userAbi\":null,\"targetForCoupon\":null}],\"qrCodeInstances\":[],\"couponValue\":22.8,\"isCouponValueNegative\":false,\"promoCodeValue\":8.4,\"inSufficientProductPurchaseErrorValue\":0.0,\"claimedByUser_Id\":null,\"claimedByUser\":{\"id\":1,\"isActive\":true,\"isDeleted\":false,\"isBanned\":false,\"point\":0.0,\"hash\":\"fvo8me\",\"user_Events\":[],\"user_Badges\":[],\"userFcm_UserDevices\":[],\"user_CouponCodes\":[],\"annotator_Assessments\":[],\"createdUtc\":\"2024-03-26T02:32:17.936329Z\",\"updatedUtc\":\"2024-03-26T02:32:17.936824Z\"},\"claimedDateUtc\":null,\"c_BrandID\":0,\"id_Platform\":1,\"hash\":\"cfa51b\",\"entityOwner_CompanyId\":11}]";
        /// <summary>
        /// Two store entries under parent company 11, with child ids 11 and 12 and coupon entity
        /// ids 1 and 2. Both have id 0, so anything that keys on id instead of couponEntityId or
        /// childId would treat them as the same entry.
        /// </summary>
        private static readonly string _couponStoreDetailsJson = "{\"shopListForPushUpdateDropdown\":[{\"couponEntityId\":1,\"childId\":11,\"parentCompanyId\":11,\"gender\":null,\"isParentCompany\":false,\"isParentOwnerCreated\":false,\"isStore\":true,\"companyTypePath\":\"\",\"brandTypePath\":\"\",\"isCompany\":false,\"id\":0,\"name\":\"WestMaallll\",\"businessRegNumbers\":[],\"isActive\":true,\"isDeleted\":false,\"createdUtc\":\"0001-01-01T00:00:00\",\"updatedUtc\":\"2024-06-16T15:45:02.388232Z\",\"hash\":\"w156zy\"},{\"couponEntityId\":2,\"childId\":12,\"parentCompanyId\":11,\"gender\":null,\"isParentCompany\":false,\"isParentOwnerCreated\":false,\"isStore\":true,\"companyTypePath\":\"\",\"brandTypePath\":\"\",\"isCompany\":false,\"id\":0,\"name\":\"EastMaallll\",\"businessRegNumbers\":[],\"isActive\":true,\"isDeleted\":false,\"createdUtc\":\"0001-01-01T00:00:00\",\"updatedUtc\":\"2024-06-16T15:45:02.392573Z\",\"hash\":\"lmfi1f\"}]}";
        /// <summary>
        /// Sixteen channel rows: five channel names each paired with Android (idPlatform 3), iOS
        /// (7) and Web (2), plus one email row (idPlatform 1). channelId is 0 in every row, so only
        /// channel name and platform tell rows apart.
        /// </summary>
        private static readonly string _couponCodeChannelsByIdList = "[{\"channelId\":0,\"channelName\":\"NearbyShop\",\"platformName\":\"Android\",\"idPlatform\":3},{\"channelId\":0,\"channelName\":\"NearbyShop\",\"platformName\":\"iOS\",\"idPlatform\":7},{\"channelId\":0,\"channelName\":\"NearbyShop\",\"platformName\":\"Web\",\"idPlatform\":2},{\"channelId\":0,\"channelName\":\"Lifestyle\",\"platformName\":\"Android\",\"idPlatform\":3},{\"channelId\":0,\"channelName\":\"Lifestyle\",\"platformName\":\"iOS\",\"idPlatform\":7},{\"channelId\":0,\"channelName\":\"Lifestyle\",\"platformName\":\"Web\",\"idPlatform\":2},{\"channelId\":0,\"channelName\":\"Influencer\",\"platformName\":\"Android\",\"idPlatform\":3},{\"channelId\":0,\"channelName\":\"Influencer\",\"platformName\":\"iOS\",\"idPlatform\":7},{\"channelId\":0,\"channelName\":\"Influencer\",\"platformName\":\"Web\",\"idPlatform\":2},{\"channelId\":0,\"channelName\":\"Loyalty\",\"platformName\":\"Android\",\"idPlatform\":3},{\"channelId\":0,\"channelName\":\"Loyalty\",\"platformName\":\"iOS\",\"idPlatform\":7},{\"channelId\":0,\"channelName\":\"Loyalty\",\"platformName\":\"Web\",\"idPlatform\":2},{\"channelId\":0,\"channelName\":\"MalaysiaPlus\",\"platformName\":\"Android\",\"idPlatform\":3},{\"channelId\":0,\"channelName\":\"MalaysiaPlus\",\"platformName\":\"iOS\",\"idPlatform\":7},{\"channelId\":0,\"channelName\":\"MalaysiaPlus\",\"platformName\":\"Web\",\"idPlatform\":2},{\"channelId\":0,\"channelName\":\"GeneralMarketing\",\"platformName\":\"Email\",\"idPlatform\":1}]";

        /// <summary>
        /// Returns the single push 1000. A new list is built on each read, so adding or removing
        /// items in a returned list does not carry over to the next read.
        /// </summary>
        public static List<PushTypedDTO<CouponPushMeta, CouponPushInfo>> CouponPushes
        {
            get
            {
                // By default Newtonsoft matches the camelCase JSON names to properties regardless
                // of case, and it ignores JSON members that have no matching property.
                return JsonConvert.DeserializeObject<List<PushTypedDTO<CouponPushMeta, CouponPushInfo>>>(_pushedDTOsJson);
            }
        }

        /// <summary>
        /// Each read parses the editor payload again, so callers that consume unused codes or QR
        /// values from the result do not change what the next caller sees.
        /// </summary>
        public static CouponPushGlobalEditDataDTO GlobalEditData
        {
            get
            {
                return JsonConvert.DeserializeObject<CouponPushGlobalEditDataDTO>(_couponPushGlobalEditorData);
            }
        }

        /// <summary>
        /// Returns edit data for push 1001; the parent coupon's discountAmountMap comes back with
        /// one entry, MYR mapped to 52.3.
        /// </summary>
        public static CouponPushEditDataDTO CouponEditData
        {
            get
            {
                return JsonConvert.DeserializeObject<CouponPushEditDataDTO>(_getCouponEditDataJson);
            }
        }

        /// <summary>
        /// Returns coupon 29 with its parent coupon id of 168. The nested push and meta records are
        /// separate deserialized objects, so the two staff records under them are distinct
        /// instances even though their JSON is identical.
        /// </summary>
        public static CouponDTO CouponDTO
        {
            get
            {
                return JsonConvert.DeserializeObject<CouponDTO>(_getCouponJson);
            }
        }

        /// <summary>
        /// Returns push 1005; the activation list in its CouponPushInfo has a count of one.
        /// </summary>
        public static PushTypedDTO<CouponPushMeta, CouponPushInfo> PushedCouponSched
        {
            get
            {
                return JsonConvert.DeserializeObject<PushTypedDTO<CouponPushMeta, CouponPushInfo>>(_createCouponPushNoCodeActivationSched);
            }
        }

        /// <summary>
        /// Returns push 1006; the activation list in its CouponPushInfo is empty, not null, because
        /// the JSON has an empty array.
        /// </summary>
        public static PushTypedDTO<CouponPushMeta, CouponPushInfo> PushedCouponNow
        {
            get
            {
                return JsonConvert.DeserializeObject<PushTypedDTO<CouponPushMeta, CouponPushInfo>>(_couponPushEditNow);
            }
        }

        /// <summary>
        /// Returns push 1004, which shares its activation entry and outer hash with push 1005.
        /// Compare ids or changelog rather than hashes to tell the two apart.
        /// </summary>
        public static PushTypedDTO<CouponPushMeta, CouponPushInfo> PushedCouponUndo
        {
            get
            {
                return JsonConvert.DeserializeObject<PushTypedDTO<CouponPushMeta, CouponPushInfo>>(_couponPushUndo);
            }
        }

        /// <summary>
        /// Returns both codes of coupon 168. Summing couponValue over the result gives 9.5 + 22.8 =
        /// 32.3.
        /// </summary>
        public static List<CouponCode> CouponCodeBy168
        {
            get
            {
                return JsonConvert.DeserializeObject<List<CouponCode>>(_couponCodeById168);
            }
        }

        /// <summary>
        /// Returns the two store entries in the order they appear in the JSON: child 11 first, then
        /// child 12.
        /// </summary>
        public static CouponStoreDetailDataDTO CouponStoreDetailData
        {
            get
            {
                return JsonConvert.DeserializeObject<CouponStoreDetailDataDTO>(_couponStoreDetailsJson);
            }
        }

        /// <summary>
        /// Returns all sixteen channel rows in the JSON order. Grouping them by channel name gives
        /// five groups of three and one group of one.
        /// </summary>
        public static List<CouponCodeChannelDTO> CouponCodeChannels
        {
            get
            {
                // The list is rebuilt on every access, so filtering or sorting the returned list
                // affects only that caller's copy.
                return JsonConvert.DeserializeObject<List<CouponCodeChannelDTO>>(_couponCodeChannelsByIdList);
            }
        }

        /// <summary>
        /// The empty public constructor allows instances, but an instance adds nothing: all data is
        /// reached through the static properties.
        /// </summary>
        public CouponManagementStore()
        {

        }
    }
}
