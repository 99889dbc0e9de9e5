/*
 * Supplies a fixed set of role records, each with its brand and its granted permissions, as
 * in-memory data parsed from one embedded JSON text with Newtonsoft.Json. The JSON is held in a
 * single static string, and two members parse it independently. The instance property parses it
 * again for every new RolesStore, so each instance gets its own list. The static field parses it
 * once when the type is initialised, and every caller shares that one list. No method writes back
 * to the JSON, so changes to either list last only as long as that list object does.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using App_ConsoleDx.Models;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos.Mock.Store;

/// <summary>
/// Code coverage tools skip this class. As a result, the large JSON literal and the two parse calls
/// below add nothing to coverage totals in either direction.
/// </summary>
[ExcludeFromCodeCoverage]
public class RolesStore
{
    /// <summary>
    /// Verbatim string: each doubled quote becomes one quote character, and the leading whitespace
    /// before the opening bracket is legal JSON. The top level is an array of role objects with id,
    /// name, brand, rolePermissions, description, isAdmin and isBrandAdmin. Every rolePermission
    /// repeats its enclosing role's id as roleId and sets role to null, so the data forms a tree
    /// rather than a cycle back to the role. The permission is embedded in full, with its code
    /// written as a string. The roles appear in ascending order of their id text, so index-based
    /// tests depend on this order. The "Tes123" role has an empty rolePermissions array. Only the
    /// first role ("Brand Admin") and the "Test" role have isAdmin true, and only the first also
    /// has isBrandAdmin true.
    /// </summary>
    private static readonly string RolesJson = @"            [
    {
        ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
        ""name"": ""Brand Admin"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""ff4d46a2-478f-4e20-a0d6-0238ee35c274"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""ff4d46a2-478f-4e20-a0d6-0238ee35c274"",
                    ""permissionName"": ""StoreReports_Coupon_DiscountSingleUseCouponReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""253"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""842eabe4-95f9-49a6-8be2-f8357de8b6c6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""842eabe4-95f9-49a6-8be2-f8357de8b6c6"",
                    ""permissionName"": ""Edit_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""121"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""039b5df6-c98e-48bd-9da3-32939fcfe27c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""039b5df6-c98e-48bd-9da3-32939fcfe27c"",
                    ""permissionName"": ""Enterprise_Reports_CanView_OrdersOrderSourceByStoreReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""186"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                    ""permissionName"": ""Manage Brands"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""112"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""212b2399-700f-421b-9f3b-3f82f7fb3ede"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""212b2399-700f-421b-9f3b-3f82f7fb3ede"",
                    ""permissionName"": ""Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""141"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8bd3d757-b773-441f-90bf-2ce73703cd4c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8bd3d757-b773-441f-90bf-2ce73703cd4c"",
                    ""permissionName"": ""Donation_Create"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""217"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c768f56e-51ef-4610-adcc-73ee9590a575"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c768f56e-51ef-4610-adcc-73ee9590a575"",
                    ""permissionName"": ""StoreReports_Coupon_PayrollReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""269"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""4dafb633-fa66-486b-9c86-4d5d335afbf7"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""4dafb633-fa66-486b-9c86-4d5d335afbf7"",
                    ""permissionName"": ""StoreReports_NonSales_OrdersIncomplete"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""228"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""a19b0949-e51e-4820-8b1a-273f1479e97a"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a19b0949-e51e-4820-8b1a-273f1479e97a"",
                    ""permissionName"": ""Clone_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""125"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c2e94f71-571a-4964-88cb-89bfb12cb966"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c2e94f71-571a-4964-88cb-89bfb12cb966"",
                    ""permissionName"": ""StoreReports_Inventory_IdealInventoryReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""258"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f7cd24be-2450-4ad9-8674-b1709adc4979"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f7cd24be-2450-4ad9-8674-b1709adc4979"",
                    ""permissionName"": ""Add Survey"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""135"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""a241788e-9e10-4ead-a33c-08672216360b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a241788e-9e10-4ead-a33c-08672216360b"",
                    ""permissionName"": ""StoreReports_Sales_SalesReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""197"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""9f901f42-f6a0-4cee-a5ba-501534475af5"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9f901f42-f6a0-4cee-a5ba-501534475af5"",
                    ""permissionName"": ""StoreReports_NonSales_OrdersCanceled"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""227"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""232be36a-c986-4e96-9a8f-fa4ab1102a05"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""232be36a-c986-4e96-9a8f-fa4ab1102a05"",
                    ""permissionName"": ""StoreReports_Sales_SalesHourlyReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""201"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""94404037-ba7a-40c1-8087-6f3c93d03218"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""94404037-ba7a-40c1-8087-6f3c93d03218"",
                    ""permissionName"": ""Enterprise_Reports_CanView_KPIDetailReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""179"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""81c7de8c-98c8-4518-b19b-a6cce7c4bca7"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""81c7de8c-98c8-4518-b19b-a6cce7c4bca7"",
                    ""permissionName"": ""StoreReports_NonSales_OverrideAccess"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""232"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b7a0cd9d-9503-4695-9629-4f297429456b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b7a0cd9d-9503-4695-9629-4f297429456b"",
                    ""permissionName"": ""Enterprise_Reports_CanView_ProductMixItemSalesReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""191"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d8076db1-8ff5-44d0-8364-3529b087c621"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d8076db1-8ff5-44d0-8364-3529b087c621"",
                    ""permissionName"": ""Add Answer Group"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""209"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""40d4bf6f-e854-4f45-a1e0-b642996b0dbb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""40d4bf6f-e854-4f45-a1e0-b642996b0dbb"",
                    ""permissionName"": ""StoreReports_Coupon_PayrollDetailReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""271"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""673b6afb-a523-4a7d-ad22-74ae1bcfa137"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""673b6afb-a523-4a7d-ad22-74ae1bcfa137"",
                    ""permissionName"": ""Edit Store Settings"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""283"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""0bac3385-5b78-4554-990f-ccea881b153b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0bac3385-5b78-4554-990f-ccea881b153b"",
                    ""permissionName"": ""Coupon_National_Offer"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""288"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""2817485e-44c2-4fb2-9f79-64f05810124a"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""2817485e-44c2-4fb2-9f79-64f05810124a"",
                    ""permissionName"": ""StoreReports_NonSales_CallerIDLog"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""222"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""0eb9bb9c-e228-422d-a44c-ad845dd738ae"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0eb9bb9c-e228-422d-a44c-ad845dd738ae"",
                    ""permissionName"": ""StoreReports_Delivery_DriverOrdersReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""240"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""1fdb098a-cd15-48a9-b318-25b227916d31"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""1fdb098a-cd15-48a9-b318-25b227916d31"",
                    ""permissionName"": ""StoreReports_Sales_SalesCategoryReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""198"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""a0a6b2f1-b951-42c8-940b-45636ee6f25c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a0a6b2f1-b951-42c8-940b-45636ee6f25c"",
                    ""permissionName"": ""StoreReports_Inventory_CountTotalsReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""255"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8ef64cce-0884-4711-b753-3baa9fb6a97b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8ef64cce-0884-4711-b753-3baa9fb6a97b"",
                    ""permissionName"": ""StoreReports_Sales_SalesOrdersReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""205"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""9832d77d-225d-4edd-8471-6d80aece353f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9832d77d-225d-4edd-8471-6d80aece353f"",
                    ""permissionName"": ""SideBar_CanView_Reports"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""286"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""62cb3f0c-7d9c-497d-9816-4baf4e8de2c6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""62cb3f0c-7d9c-497d-9816-4baf4e8de2c6"",
                    ""permissionName"": ""Enterprise_Reports_LoyaltyCustomerReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""282"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b02a52c1-3154-4b19-b08b-a5fb8be438a6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b02a52c1-3154-4b19-b08b-a5fb8be438a6"",
                    ""permissionName"": ""StoreReports_NonSales_OrderVoided"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""231"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f59b9cf3-28d5-437f-89b5-84cd97819094"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f59b9cf3-28d5-437f-89b5-84cd97819094"",
                    ""permissionName"": ""StoreReports_Coupon_ExceptionsRestBreakReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""263"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""7da59679-191e-4277-ac93-6138e727d01c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7da59679-191e-4277-ac93-6138e727d01c"",
                    ""permissionName"": ""StoreReports_Coupon_LaborEfficiencyReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""267"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8ca2f0f1-918d-4b3f-9f57-c78c5d4871fe"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8ca2f0f1-918d-4b3f-9f57-c78c5d4871fe"",
                    ""permissionName"": ""Enterprise_Reports_CanView_SalesReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""173"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""347d6f05-3514-4def-b658-0509799468d4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""347d6f05-3514-4def-b658-0509799468d4"",
                    ""permissionName"": ""StoreReports_Coupon_ExceptionsTimeCardReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""265"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d358d609-cdf9-4b62-92f3-ea385507d6a0"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d358d609-cdf9-4b62-92f3-ea385507d6a0"",
                    ""permissionName"": ""Enterprise_Reports_CanView_DiscountsCouponRedemptionsDetailReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""190"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""65cd40d0-7108-463d-aef0-1343a99bbc1d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""65cd40d0-7108-463d-aef0-1343a99bbc1d"",
                    ""permissionName"": ""View_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""116"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""727c6f35-586b-4144-b642-2bb5edab074a"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""727c6f35-586b-4144-b642-2bb5edab074a"",
                    ""permissionName"": ""StoreReports_Coupon_DiscountLateCouponsReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""251"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""6b2bcf6a-7afe-45fe-aea4-08ad833e3ddb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""6b2bcf6a-7afe-45fe-aea4-08ad833e3ddb"",
                    ""permissionName"": ""Add_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""117"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""fcef843d-b569-4b36-8d33-23abf6d68f06"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""fcef843d-b569-4b36-8d33-23abf6d68f06"",
                    ""permissionName"": ""Enterprise_Reports_CanView_SalesDetailReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""178"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""eac6d68c-ca8c-454e-9ea7-d0f16bcb81b9"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""eac6d68c-ca8c-454e-9ea7-d0f16bcb81b9"",
                    ""permissionName"": ""SideBar_CanView_MenuManagement"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""132"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f2d62b80-f9bc-4365-945c-4afa5c44a312"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f2d62b80-f9bc-4365-945c-4afa5c44a312"",
                    ""permissionName"": ""StoreReports_Delivery_DriverPerformanceReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""241"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""4dd44204-487c-4eca-8576-0b6e45660d78"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""4dd44204-487c-4eca-8576-0b6e45660d78"",
                    ""permissionName"": ""StoreReports_Coupon_AttendanceDetailReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""262"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""9ae814db-6449-456d-be1a-a6532de388c3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9ae814db-6449-456d-be1a-a6532de388c3"",
                    ""permissionName"": ""StoreReports_Delivery_DriverTipsReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""242"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                    ""permissionName"": ""SideBar_CanView_Dashboard"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""101"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d2e7e63e-dbe2-4b92-9ee6-3afc755ac5d1"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d2e7e63e-dbe2-4b92-9ee6-3afc755ac5d1"",
                    ""permissionName"": ""Delete_Campaigns"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""219"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""a3993a88-da11-4bb7-a7c8-fbd24fc55a4c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a3993a88-da11-4bb7-a7c8-fbd24fc55a4c"",
                    ""permissionName"": ""Edit Survey"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""212"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""93e81a12-a8b4-4400-b81c-800fe06d00ae"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""93e81a12-a8b4-4400-b81c-800fe06d00ae"",
                    ""permissionName"": ""Enterprise_Reports_CanView_OrdersOrderSourceReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""281"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""eb7addc9-50d8-40b7-badb-f58d55293904"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""eb7addc9-50d8-40b7-badb-f58d55293904"",
                    ""permissionName"": ""StoreReports_Delivery_PerformanceSummaryReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""246"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""0df35b16-44ca-4ddd-aff6-670445e65fba"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0df35b16-44ca-4ddd-aff6-670445e65fba"",
                    ""permissionName"": ""SideBar_CanView_Subscriptions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""102"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                    ""permissionName"": ""SideBar_CanView_Donations"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""100"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""2cd6108e-c807-4989-b41f-66b5261a89e9"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""2cd6108e-c807-4989-b41f-66b5261a89e9"",
                    ""permissionName"": ""Coupon_Push_Undo"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""291"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f5b79300-059a-45c7-bfee-700fd6abdbe8"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f5b79300-059a-45c7-bfee-700fd6abdbe8"",
                    ""permissionName"": ""StoreReports_Delivery_DriverDeliveriesReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""239"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""06355609-831c-4016-a9ac-dbf5f439f0ef"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""06355609-831c-4016-a9ac-dbf5f439f0ef"",
                    ""permissionName"": ""Add_Campaigns"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""221"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""cc428c8b-204f-4c33-b650-9395ce9463a9"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""cc428c8b-204f-4c33-b650-9395ce9463a9"",
                    ""permissionName"": ""StoreReports_Inventory_FoodCostReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""256"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b31ceb3d-07b1-4cb5-a4f3-499b0d511130"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b31ceb3d-07b1-4cb5-a4f3-499b0d511130"",
                    ""permissionName"": ""StoreReports_NonSales_OrdersOpened"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""229"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f61ed2bf-4524-4e29-b752-e55a04486c1a"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f61ed2bf-4524-4e29-b752-e55a04486c1a"",
                    ""permissionName"": ""StoreReports_Inventory_FoodCostCategoryReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""257"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""4d28f382-9e08-40d7-afd8-4cd208745838"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""4d28f382-9e08-40d7-afd8-4cd208745838"",
                    ""permissionName"": ""Coupon_Store_Detail"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""289"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""169a71c2-e262-40cd-83ca-9cf470ea55a8"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""169a71c2-e262-40cd-83ca-9cf470ea55a8"",
                    ""permissionName"": ""StoreReports_Coupon_TimeCardEditsReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""275"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""012ddfe2-ada8-4289-b0f1-3d223b920630"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""012ddfe2-ada8-4289-b0f1-3d223b920630"",
                    ""permissionName"": ""StoreReports_Delivery_PerformanceReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""244"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""3d9389c6-ff9e-4d63-8f75-e183ea0058eb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3d9389c6-ff9e-4d63-8f75-e183ea0058eb"",
                    ""permissionName"": ""Enterprise_Reports_CanView_DiscountsCouponRedemptionsReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""189"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""fb26c0fb-4bb4-46cf-819b-8303fa04d08e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""fb26c0fb-4bb4-46cf-819b-8303fa04d08e"",
                    ""permissionName"": ""StoreReports_Coupon_DiscountEmployeeReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""250"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b2cddf17-4abb-4898-906f-de38624c0778"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b2cddf17-4abb-4898-906f-de38624c0778"",
                    ""permissionName"": ""StoreReports_Coupon_ExceptionsScheduleReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""264"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""3e7c25c6-928f-4519-b5e8-d6c75823058d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3e7c25c6-928f-4519-b5e8-d6c75823058d"",
                    ""permissionName"": ""StoreReports_Sales_CrustCountReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""195"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                    ""permissionName"": ""Manage Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""104"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c5044a35-6794-418f-bd64-461e3276b826"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c5044a35-6794-418f-bd64-461e3276b826"",
                    ""permissionName"": ""Delete Answer Group"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""211"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""30144536-547f-403f-bf3c-d5dde42c1ad0"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""30144536-547f-403f-bf3c-d5dde42c1ad0"",
                    ""permissionName"": ""Edit Survey Question"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""215"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""dd18369d-e126-4284-81dc-64adec66fde2"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""dd18369d-e126-4284-81dc-64adec66fde2"",
                    ""permissionName"": ""StoreReports_Coupon_DiscountManagerReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""252"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""cde88dd3-bc24-47a4-b0f6-813806ef0242"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""cde88dd3-bc24-47a4-b0f6-813806ef0242"",
                    ""permissionName"": ""Coupon_Push_Abort"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""293"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""e9c6ff4a-7d9e-4e66-9a04-90ad38f48cd1"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""e9c6ff4a-7d9e-4e66-9a04-90ad38f48cd1"",
                    ""permissionName"": ""StoreReports_Coupon_TimeCardReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""274"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""9f3cccba-100b-48d8-9087-cf76abbf4d20"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9f3cccba-100b-48d8-9087-cf76abbf4d20"",
                    ""permissionName"": ""Enterprise_Reports_CanView_OrdersOrderByMonthReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""187"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""23153946-5da4-4325-8454-a50dffdad697"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""23153946-5da4-4325-8454-a50dffdad697"",
                    ""permissionName"": ""Create_Coupon_Push"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""287"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f23378fe-ae85-49f8-8784-ca92087e320f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f23378fe-ae85-49f8-8784-ca92087e320f"",
                    ""permissionName"": ""Delete_Corporate_Email_Templates "",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""133"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c7c408ff-1e47-4479-be84-907a9b8feb9e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c7c408ff-1e47-4479-be84-907a9b8feb9e"",
                    ""permissionName"": ""StoreReports_Coupon_TimeOffReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""276"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b07a2c96-e8f9-4564-8037-cf83491fd4c0"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b07a2c96-e8f9-4564-8037-cf83491fd4c0"",
                    ""permissionName"": ""Edit Answer Group"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""210"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d84e7717-bd86-4bec-b496-86fd2e1a5506"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d84e7717-bd86-4bec-b496-86fd2e1a5506"",
                    ""permissionName"": ""StoreReports_Sales_StoreKPIReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""208"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d0da937b-7f48-4179-b1de-ae3c016d534d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d0da937b-7f48-4179-b1de-ae3c016d534d"",
                    ""permissionName"": ""Enterprise_Reports_CanView_SalesByOrderTypeReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""177"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""7f00cfcd-2f86-443c-897f-0a00f7c891a8"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7f00cfcd-2f86-443c-897f-0a00f7c891a8"",
                    ""permissionName"": ""Enterprise_Reports_CanView_CategorySalesReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""176"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                    ""permissionName"": ""Manage Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""107"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""630a7646-a40c-45ef-8dc4-7e4d6d0bf6aa"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""630a7646-a40c-45ef-8dc4-7e4d6d0bf6aa"",
                    ""permissionName"": ""StoreReports_Inventory_CostOfGoodReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""261"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""7e7beddc-f4bd-485e-9d48-d3ccad102dfd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7e7beddc-f4bd-485e-9d48-d3ccad102dfd"",
                    ""permissionName"": ""StoreReports_Coupon_PayrollDepartmentReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""270"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""da097926-e38a-4f56-b667-d31484ae1eb7"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""da097926-e38a-4f56-b667-d31484ae1eb7"",
                    ""permissionName"": ""StoreReports_Coupon_TipsSharingDistributionReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""278"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""898fb96a-7c3e-4d6e-8ab2-f53e06943c8f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""898fb96a-7c3e-4d6e-8ab2-f53e06943c8f"",
                    ""permissionName"": ""Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""140"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""3d83de4a-85d4-4743-b982-33a8a6caab34"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3d83de4a-85d4-4743-b982-33a8a6caab34"",
                    ""permissionName"": ""StoreReports_NonSales_DonationSummary"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""236"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8f2ad0bf-f244-4c3f-810c-10e19631e4f0"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8f2ad0bf-f244-4c3f-810c-10e19631e4f0"",
                    ""permissionName"": ""Enterprise Reports_CanView_OrdersSalesOnlineCanceledVoitedIncompleteOrderReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""183"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""640af071-f040-4a83-8c7b-7ff4e4a3e723"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""640af071-f040-4a83-8c7b-7ff4e4a3e723"",
                    ""permissionName"": ""StoreReports_Coupon_DiscountAnalysisReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""249"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b403ffdd-b346-4ed0-b18d-cb84a8a62bbd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b403ffdd-b346-4ed0-b18d-cb84a8a62bbd"",
                    ""permissionName"": ""StoreReports_NonSales_CreditCardBatch"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""223"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f063c9e6-4451-4790-a645-51f67f449fb7"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f063c9e6-4451-4790-a645-51f67f449fb7"",
                    ""permissionName"": ""Enterprise_Reports_CanView_SalesByDayPartReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""175"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""1819c535-1743-44ef-a3fd-d8b1a04df5de"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""1819c535-1743-44ef-a3fd-d8b1a04df5de"",
                    ""permissionName"": ""Delete Survey"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""213"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b86bd000-f14c-400f-a2a1-412138cadb84"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b86bd000-f14c-400f-a2a1-412138cadb84"",
                    ""permissionName"": ""StoreReports_Sales_SalesWithDepositsReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""207"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""3598dc41-e495-4072-85c2-983a2268539c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3598dc41-e495-4072-85c2-983a2268539c"",
                    ""permissionName"": ""SideBar_CanView_StoreHierarchy"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""110"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8de34031-13fa-472b-bf39-24ff8df9cd9f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8de34031-13fa-472b-bf39-24ff8df9cd9f"",
                    ""permissionName"": ""Add_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""122"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f6ffb802-e5bd-4bb9-8f41-5f2f366dda2d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f6ffb802-e5bd-4bb9-8f41-5f2f366dda2d"",
                    ""permissionName"": ""SideBar_CanView_CouponPush"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""284"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""eea5b4d8-988d-4629-85a5-3ad5b01fc488"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""eea5b4d8-988d-4629-85a5-3ad5b01fc488"",
                    ""permissionName"": ""StoreReports_Sales_SalesItemsByEmployeeReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""204"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""3acb2fc3-2fb5-4ebd-af62-290269ff4ce3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3acb2fc3-2fb5-4ebd-af62-290269ff4ce3"",
                    ""permissionName"": ""StoreReports_Coupon_LaborPerformanceHourlyReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""268"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""ae87b545-e4cf-43bd-aa18-3f38b84e6fc3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""ae87b545-e4cf-43bd-aa18-3f38b84e6fc3"",
                    ""permissionName"": ""Manage Role's Permissions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""127"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""69f8ce49-4214-48a4-91bf-767f0a67aa50"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""69f8ce49-4214-48a4-91bf-767f0a67aa50"",
                    ""permissionName"": ""StoreReports_Sales_SalesDayPartReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""199"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""db78985e-17df-4c8f-8a54-8b4be67a04ee"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""db78985e-17df-4c8f-8a54-8b4be67a04ee"",
                    ""permissionName"": ""Enterprise_Reports_CanView_OrdersAverageTickedReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""184"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d5106616-6591-4253-85dd-24c67ab30c74"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d5106616-6591-4253-85dd-24c67ab30c74"",
                    ""permissionName"": ""Enterprise_Reports_CanView_ProductMixItemSalesReportByItem"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""192"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f1c42a7b-03df-43d7-a44f-867934855f1f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f1c42a7b-03df-43d7-a44f-867934855f1f"",
                    ""permissionName"": ""Preview_Campaigns"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""220"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""0dfe57c2-733f-4c54-aa0d-1b550286fc8e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0dfe57c2-733f-4c54-aa0d-1b550286fc8e"",
                    ""permissionName"": ""StoreReports_NonSales_WasteOrders"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""234"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""a9c7b0dd-c21a-4b74-8ae4-5e6b558b327d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a9c7b0dd-c21a-4b74-8ae4-5e6b558b327d"",
                    ""permissionName"": ""Add Survey Question"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""214"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f9c2cc89-d961-4015-a94d-d1dd7ff81b33"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f9c2cc89-d961-4015-a94d-d1dd7ff81b33"",
                    ""permissionName"": ""SideBar_CanView_PricePush"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""136"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c97ec4ef-df19-4fdf-88fc-8ccca5c077dd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c97ec4ef-df19-4fdf-88fc-8ccca5c077dd"",
                    ""permissionName"": ""StoreReports_Inventory_VarianceValueReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""260"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c606c648-7e07-4f7f-85ff-83ac80890add"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c606c648-7e07-4f7f-85ff-83ac80890add"",
                    ""permissionName"": ""StoreReports_Sales_SalesHourlySummaryReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""202"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""5bf38fab-9ddb-48f4-bceb-ddadcc49f514"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5bf38fab-9ddb-48f4-bceb-ddadcc49f514"",
                    ""permissionName"": ""StoreReports_Sales_CrustCountAverageReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""196"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""6d762488-beaf-4c1d-8716-06f398cae7f6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""6d762488-beaf-4c1d-8716-06f398cae7f6"",
                    ""permissionName"": ""StoreReports_Delivery_DriverCashOutReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""238"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""7029a859-0902-432c-bde2-51269bb741e6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7029a859-0902-432c-bde2-51269bb741e6"",
                    ""permissionName"": ""SideBar_CanView_Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""118"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""d7cc7fa8-8a93-41f0-ad09-e142e9a50376"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d7cc7fa8-8a93-41f0-ad09-e142e9a50376"",
                    ""permissionName"": ""StoreReports_NonSales_PutOutDetail"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""233"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8c0d7405-2b1e-4133-b60c-6138a07d4723"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8c0d7405-2b1e-4133-b60c-6138a07d4723"",
                    ""permissionName"": ""Enterprise_Reports_SalesComparisonReport "",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""174"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""11057931-7c36-457e-b9e6-ca2c6060737e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""11057931-7c36-457e-b9e6-ca2c6060737e"",
                    ""permissionName"": ""Delete_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""103"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c436817e-71cf-4d8c-92f9-8f3815c989fb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c436817e-71cf-4d8c-92f9-8f3815c989fb"",
                    ""permissionName"": ""Enterprise_Reports_CanView_DeliveryPerformanceByStore"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""181"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                    ""permissionName"": ""SideBar_CanView_Marketing"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""124"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""9c8d695d-13e5-45c9-a517-8ca5356ba728"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9c8d695d-13e5-45c9-a517-8ca5356ba728"",
                    ""permissionName"": ""Enterprise_Reports_CanView_CostOfGoodsByCategory"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""294"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""47f593ff-ac20-41c8-b803-fa09a24ae1b9"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""47f593ff-ac20-41c8-b803-fa09a24ae1b9"",
                    ""permissionName"": ""StoreReports_Coupon_PayrollExpressReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""272"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""81a09698-97d5-4cb8-8440-5da99a0edb6b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""81a09698-97d5-4cb8-8440-5da99a0edb6b"",
                    ""permissionName"": ""Edit_Campaigns"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""218"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""e49e240a-bcd9-45c8-b543-e9134fdc9a56"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""e49e240a-bcd9-45c8-b543-e9134fdc9a56"",
                    ""permissionName"": ""Edit_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""131"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""dbbfbce1-14a6-4183-8ce9-49e28a0d7aee"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""dbbfbce1-14a6-4183-8ce9-49e28a0d7aee"",
                    ""permissionName"": ""StoreReports_NonSales_CustomerStoreCredit"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""224"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""7053efe9-ca4c-4e70-887f-9ab01895edc4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7053efe9-ca4c-4e70-887f-9ab01895edc4"",
                    ""permissionName"": ""StoreReports_NonSales_NoSale"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""226"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""09c48a86-4cbb-47b9-8ba3-efb4d57feebf"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""09c48a86-4cbb-47b9-8ba3-efb4d57feebf"",
                    ""permissionName"": ""Enterprise_Reports_LaborPaycor"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""193"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                    ""permissionName"": ""SideBar_CanView_Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""134"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""ab65d21c-529d-4ff7-a9cd-62ceb3ea4975"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""ab65d21c-529d-4ff7-a9cd-62ceb3ea4975"",
                    ""permissionName"": ""StoreReports_Coupon_AdvertisementSummaryReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""248"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""1a55708b-efcb-432e-a826-e3c570138740"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""1a55708b-efcb-432e-a826-e3c570138740"",
                    ""permissionName"": ""Sidebar_CanView_Campaigns"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""151"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                    ""permissionName"": ""SideBar_CanView_Surveys"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""119"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""78c1a122-17fd-4f63-845a-a08499c68785"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""78c1a122-17fd-4f63-845a-a08499c68785"",
                    ""permissionName"": ""StoreReports_Inventory_CountLocationReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""254"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""5951f6da-eff0-49a4-a70b-6ee2d1de977c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5951f6da-eff0-49a4-a70b-6ee2d1de977c"",
                    ""permissionName"": ""SideBar_CanView_EmailTemplates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""113"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""6e692f99-2a7c-4f63-a8c7-f25f7a6f4441"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""6e692f99-2a7c-4f63-a8c7-f25f7a6f4441"",
                    ""permissionName"": ""StoreReports_Delivery_Performance30minReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""245"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""39b73f86-f415-4106-bd73-c0a0c31fae0f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""39b73f86-f415-4106-bd73-c0a0c31fae0f"",
                    ""permissionName"": ""View_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""111"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""48ffe23b-e33b-4db2-9fbf-73e778cd418e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""48ffe23b-e33b-4db2-9fbf-73e778cd418e"",
                    ""permissionName"": ""StoreReports_Delivery_LateOrdersReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""243"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8de46954-7c7b-459f-a9c0-045cee002abb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8de46954-7c7b-459f-a9c0-045cee002abb"",
                    ""permissionName"": ""Edit Email in My Profile"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""285"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""6119da4d-0626-4afc-95b6-f4f456e55c56"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""6119da4d-0626-4afc-95b6-f4f456e55c56"",
                    ""permissionName"": ""Enterprise_Reports_CanView_DeliveryComparison"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""182"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""e3a4811e-d4ec-494e-bc11-ab2a3920d3ac"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""e3a4811e-d4ec-494e-bc11-ab2a3920d3ac"",
                    ""permissionName"": ""Enterprise_Reports_LaborComparison"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""280"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""1abee2aa-f87d-4994-b46c-4c73bd3f3f33"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""1abee2aa-f87d-4994-b46c-4c73bd3f3f33"",
                    ""permissionName"": ""StoreReports_Sales_SalesCustomDayPartReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""200"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""283c1003-e19d-4a75-affe-69ca5ad4adf5"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""283c1003-e19d-4a75-affe-69ca5ad4adf5"",
                    ""permissionName"": ""SideBar_CanView_StoreList"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""108"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""2b3ce248-cf1b-4703-927b-b40bfbbb27fd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""2b3ce248-cf1b-4703-927b-b40bfbbb27fd"",
                    ""permissionName"": ""Manage Permissions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""109"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""b89fa476-f62f-43b8-a88d-f24b90a512e3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b89fa476-f62f-43b8-a88d-f24b90a512e3"",
                    ""permissionName"": ""Coupon_Push_Delete"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""290"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""fb76a47b-0afc-4a56-9888-11f30ae74001"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""fb76a47b-0afc-4a56-9888-11f30ae74001"",
                    ""permissionName"": ""Enterprise_Reports_LaborPerformance"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""279"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""dc733b6a-0aaa-416d-9498-9fd5dc55c39b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""dc733b6a-0aaa-416d-9498-9fd5dc55c39b"",
                    ""permissionName"": ""StoreReports_Sales_SalesRegisterReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""206"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""eeac181a-56ae-489d-aef1-bcde118e830d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""eeac181a-56ae-489d-aef1-bcde118e830d"",
                    ""permissionName"": ""StoreReports_Coupon_PayrollPaycorReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""273"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""e712efcc-3cd8-4def-9478-15ae5b828669"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""e712efcc-3cd8-4def-9478-15ae5b828669"",
                    ""permissionName"": ""Campaign_Performance"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""292"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""dd42b50f-146e-4778-a5df-2ee6033865c3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""dd42b50f-146e-4778-a5df-2ee6033865c3"",
                    ""permissionName"": ""StoreReports_NonSales_OrderRefunded"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""230"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""03419d0e-8972-46b4-a2dd-5e19046d54c6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""03419d0e-8972-46b4-a2dd-5e19046d54c6"",
                    ""permissionName"": ""Enterprise_Reports_CanView_AccountingAverageGratuityReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""188"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""8d887d43-c643-469e-8d9d-f2447932100a"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8d887d43-c643-469e-8d9d-f2447932100a"",
                    ""permissionName"": ""StoreReports_Delivery_AreaDispersionMap"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""237"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""cbbbdf11-60c5-4602-9970-97de965bf1d6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""cbbbdf11-60c5-4602-9970-97de965bf1d6"",
                    ""permissionName"": ""Remote Access"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""137"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""0a215027-7e88-4327-87e4-213b16256871"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0a215027-7e88-4327-87e4-213b16256871"",
                    ""permissionName"": ""StoreReports_Sales_AverageOrderReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""194"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""feb0f0d9-b383-4ed9-bfd1-a5b0bead63de"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""feb0f0d9-b383-4ed9-bfd1-a5b0bead63de"",
                    ""permissionName"": ""StoreReports_Sales_SalesItemReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""203"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c333de7c-cad4-49ab-aa18-758890e633fd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c333de7c-cad4-49ab-aa18-758890e633fd"",
                    ""permissionName"": ""Clone_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""128"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""f469b43c-48d5-41cb-83ce-611f8f06f0bb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f469b43c-48d5-41cb-83ce-611f8f06f0bb"",
                    ""permissionName"": ""StoreReports_NonSales_ItemsCanceled"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""225"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""473f5beb-bda9-4120-a64e-f9a2c9dc1558"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""473f5beb-bda9-4120-a64e-f9a2c9dc1558"",
                    ""permissionName"": ""StoreReports_Coupon_TipsEmployeeReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""277"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""3142d671-9310-45ef-ba41-297522400c8b"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3142d671-9310-45ef-ba41-297522400c8b"",
                    ""permissionName"": ""StoreReports_NonSales_DonationDetail"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""235"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""5c686af3-170c-4a18-810a-1754285a0775"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5c686af3-170c-4a18-810a-1754285a0775"",
                    ""permissionName"": ""StoreReports_Inventory_VarianceAmountReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""259"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""permissionId"": ""c0f86406-5b8f-4ebc-a37b-eb500d34fddb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c0f86406-5b8f-4ebc-a37b-eb500d34fddb"",
                    ""permissionName"": ""StoreReports_Coupon_LaborComparisonHourlyReport"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""266"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": true,
        ""isBrandAdmin"": true
    },
    {
        ""id"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
        ""name"": ""Test New Role Validation"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""e49e240a-bcd9-45c8-b543-e9134fdc9a56"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""e49e240a-bcd9-45c8-b543-e9134fdc9a56"",
                    ""permissionName"": ""Edit_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""131"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""8de34031-13fa-472b-bf39-24ff8df9cd9f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8de34031-13fa-472b-bf39-24ff8df9cd9f"",
                    ""permissionName"": ""Add_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""122"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""1a55708b-efcb-432e-a826-e3c570138740"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""1a55708b-efcb-432e-a826-e3c570138740"",
                    ""permissionName"": ""Sidebar_CanView_Campaigns"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""151"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                    ""permissionName"": ""SideBar_CanView_Donations"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""100"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""898fb96a-7c3e-4d6e-8ab2-f53e06943c8f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""898fb96a-7c3e-4d6e-8ab2-f53e06943c8f"",
                    ""permissionName"": ""Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""140"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                    ""permissionName"": ""Manage Brands"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""112"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""c333de7c-cad4-49ab-aa18-758890e633fd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c333de7c-cad4-49ab-aa18-758890e633fd"",
                    ""permissionName"": ""Clone_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""128"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""39b73f86-f415-4106-bd73-c0a0c31fae0f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""39b73f86-f415-4106-bd73-c0a0c31fae0f"",
                    ""permissionName"": ""View_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""111"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""a19b0949-e51e-4820-8b1a-273f1479e97a"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a19b0949-e51e-4820-8b1a-273f1479e97a"",
                    ""permissionName"": ""Clone_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""125"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                    ""permissionName"": ""SideBar_CanView_Marketing"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""124"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""65cd40d0-7108-463d-aef0-1343a99bbc1d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""65cd40d0-7108-463d-aef0-1343a99bbc1d"",
                    ""permissionName"": ""View_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""116"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""6b2bcf6a-7afe-45fe-aea4-08ad833e3ddb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""6b2bcf6a-7afe-45fe-aea4-08ad833e3ddb"",
                    ""permissionName"": ""Add_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""117"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""f23378fe-ae85-49f8-8784-ca92087e320f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f23378fe-ae85-49f8-8784-ca92087e320f"",
                    ""permissionName"": ""Delete_Corporate_Email_Templates "",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""133"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""212b2399-700f-421b-9f3b-3f82f7fb3ede"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""212b2399-700f-421b-9f3b-3f82f7fb3ede"",
                    ""permissionName"": ""Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""141"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""5bc98418-4f6e-4cb0-aee5-d7bd53861f8e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5bc98418-4f6e-4cb0-aee5-d7bd53861f8e"",
                    ""permissionName"": ""xUnit Brand Admin Permission"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""114"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""193b16c6-38a2-49a7-a8a7-a69db94173f3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""193b16c6-38a2-49a7-a8a7-a69db94173f3"",
                    ""permissionName"": ""SideBar_CanView_Admin"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""105"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""5951f6da-eff0-49a4-a70b-6ee2d1de977c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5951f6da-eff0-49a4-a70b-6ee2d1de977c"",
                    ""permissionName"": ""SideBar_CanView_EmailTemplates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""113"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""11057931-7c36-457e-b9e6-ca2c6060737e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""11057931-7c36-457e-b9e6-ca2c6060737e"",
                    ""permissionName"": ""Delete_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""103"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""842eabe4-95f9-49a6-8be2-f8357de8b6c6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""842eabe4-95f9-49a6-8be2-f8357de8b6c6"",
                    ""permissionName"": ""Edit_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""121"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                    ""permissionName"": ""SideBar_CanView_Dashboard"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""101"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""permissionId"": ""8142239c-94f7-4364-a005-2d0b01b90070"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8142239c-94f7-4364-a005-2d0b01b90070"",
                    ""permissionName"": ""xUnit Regular Permission"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""120"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
        ""name"": ""New Test Role Refactor"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""permissionId"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                    ""permissionName"": ""SideBar_CanView_Dashboard"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""101"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""permissionId"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                    ""permissionName"": ""SideBar_CanView_Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""134"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""permissionId"": ""8142239c-94f7-4364-a005-2d0b01b90070"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8142239c-94f7-4364-a005-2d0b01b90070"",
                    ""permissionName"": ""xUnit Regular Permission"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""120"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""permissionId"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                    ""permissionName"": ""Manage Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""107"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""permissionId"": ""ae87b545-e4cf-43bd-aa18-3f38b84e6fc3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""ae87b545-e4cf-43bd-aa18-3f38b84e6fc3"",
                    ""permissionName"": ""Manage Role's Permissions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""127"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""permissionId"": ""2b3ce248-cf1b-4703-927b-b40bfbbb27fd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""2b3ce248-cf1b-4703-927b-b40bfbbb27fd"",
                    ""permissionName"": ""Manage Permissions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""109"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""74152c31-e8a2-477a-bb7e-fd972ffa0add"",
        ""name"": ""Edit Store Hierarhy"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""74152c31-e8a2-477a-bb7e-fd972ffa0add"",
                ""permissionId"": ""3598dc41-e495-4072-85c2-983a2268539c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""3598dc41-e495-4072-85c2-983a2268539c"",
                    ""permissionName"": ""SideBar_CanView_StoreHierarchy"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""110"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
        ""name"": ""Assistant Manager 1"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""permissionId"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                    ""permissionName"": ""Manage Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""104"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""permissionId"": ""673b6afb-a523-4a7d-ad22-74ae1bcfa137"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""673b6afb-a523-4a7d-ad22-74ae1bcfa137"",
                    ""permissionName"": ""Edit Store Settings"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""283"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
        ""name"": ""KKK1"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""c5044a35-6794-418f-bd64-461e3276b826"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c5044a35-6794-418f-bd64-461e3276b826"",
                    ""permissionName"": ""Delete Answer Group"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""211"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                    ""permissionName"": ""SideBar_CanView_Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""134"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""283c1003-e19d-4a75-affe-69ca5ad4adf5"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""283c1003-e19d-4a75-affe-69ca5ad4adf5"",
                    ""permissionName"": ""SideBar_CanView_StoreList"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""108"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""0b9eec64-1df3-4fa5-a579-5824cf289412"",
                    ""permissionName"": ""SideBar_CanView_Dashboard"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""101"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                    ""permissionName"": ""Manage Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""104"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""a9c7b0dd-c21a-4b74-8ae4-5e6b558b327d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a9c7b0dd-c21a-4b74-8ae4-5e6b558b327d"",
                    ""permissionName"": ""Add Survey Question"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""214"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""2b3ce248-cf1b-4703-927b-b40bfbbb27fd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""2b3ce248-cf1b-4703-927b-b40bfbbb27fd"",
                    ""permissionName"": ""Manage Permissions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""109"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                    ""permissionName"": ""SideBar_CanView_Surveys"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""119"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                    ""permissionName"": ""Manage Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""107"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""ae87b545-e4cf-43bd-aa18-3f38b84e6fc3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""ae87b545-e4cf-43bd-aa18-3f38b84e6fc3"",
                    ""permissionName"": ""Manage Role's Permissions"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""127"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""a3993a88-da11-4bb7-a7c8-fbd24fc55a4c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""a3993a88-da11-4bb7-a7c8-fbd24fc55a4c"",
                    ""permissionName"": ""Edit Survey"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""212"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""b07a2c96-e8f9-4564-8037-cf83491fd4c0"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""b07a2c96-e8f9-4564-8037-cf83491fd4c0"",
                    ""permissionName"": ""Edit Answer Group"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""210"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                    ""permissionName"": ""Manage Brands"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""112"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""1819c535-1743-44ef-a3fd-d8b1a04df5de"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""1819c535-1743-44ef-a3fd-d8b1a04df5de"",
                    ""permissionName"": ""Delete Survey"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""213"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""7029a859-0902-432c-bde2-51269bb741e6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7029a859-0902-432c-bde2-51269bb741e6"",
                    ""permissionName"": ""SideBar_CanView_Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""118"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""d8076db1-8ff5-44d0-8364-3529b087c621"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""d8076db1-8ff5-44d0-8364-3529b087c621"",
                    ""permissionName"": ""Add Answer Group"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""209"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""f7cd24be-2450-4ad9-8674-b1709adc4979"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f7cd24be-2450-4ad9-8674-b1709adc4979"",
                    ""permissionName"": ""Add Survey"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""135"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""permissionId"": ""30144536-547f-403f-bf3c-d5dde42c1ad0"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""30144536-547f-403f-bf3c-d5dde42c1ad0"",
                    ""permissionName"": ""Edit Survey Question"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""215"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": ""sdsdsdfs"",
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""d044db15-97e6-434d-aad4-b25617a41cac"",
        ""name"": ""Tes123"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [],
        ""description"": ""ddd"",
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
        ""name"": ""AssistantManager1"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""permissionId"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                    ""permissionName"": ""SideBar_CanView_Surveys"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""119"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""e1670684-f32e-4ab8-8ba2-dbda83d0b485"",
        ""name"": ""One report role"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""e1670684-f32e-4ab8-8ba2-dbda83d0b485"",
                ""permissionId"": ""6119da4d-0626-4afc-95b6-f4f456e55c56"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""6119da4d-0626-4afc-95b6-f4f456e55c56"",
                    ""permissionName"": ""Enterprise_Reports_CanView_DeliveryComparison"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""182"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e1670684-f32e-4ab8-8ba2-dbda83d0b485"",
                ""permissionId"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""735623e3-ce50-434a-a5a9-b3e46b029d31"",
                    ""permissionName"": ""SideBar_CanView_Surveys"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""119"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
        ""name"": ""Test Role W/ New Hierarchy"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                    ""permissionName"": ""SideBar_CanView_Marketing"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""124"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""c333de7c-cad4-49ab-aa18-758890e633fd"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""c333de7c-cad4-49ab-aa18-758890e633fd"",
                    ""permissionName"": ""Clone_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""128"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""7029a859-0902-432c-bde2-51269bb741e6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""7029a859-0902-432c-bde2-51269bb741e6"",
                    ""permissionName"": ""SideBar_CanView_Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""118"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""f55c52a6-4e76-4343-8038-db68a3f60c21"",
                    ""permissionName"": ""SideBar_CanView_Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""134"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""5951f6da-eff0-49a4-a70b-6ee2d1de977c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5951f6da-eff0-49a4-a70b-6ee2d1de977c"",
                    ""permissionName"": ""SideBar_CanView_EmailTemplates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""113"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""115be958-3a3a-40e3-b8c7-a7ff1cf30dc4"",
                    ""permissionName"": ""Manage Users"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""104"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""842eabe4-95f9-49a6-8be2-f8357de8b6c6"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""842eabe4-95f9-49a6-8be2-f8357de8b6c6"",
                    ""permissionName"": ""Edit_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""121"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""65cd40d0-7108-463d-aef0-1343a99bbc1d"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""65cd40d0-7108-463d-aef0-1343a99bbc1d"",
                    ""permissionName"": ""View_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""116"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""11057931-7c36-457e-b9e6-ca2c6060737e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""11057931-7c36-457e-b9e6-ca2c6060737e"",
                    ""permissionName"": ""Delete_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""103"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""e49e240a-bcd9-45c8-b543-e9134fdc9a56"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""e49e240a-bcd9-45c8-b543-e9134fdc9a56"",
                    ""permissionName"": ""Edit_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""131"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                    ""permissionName"": ""SideBar_CanView_Donations"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""100"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""39b73f86-f415-4106-bd73-c0a0c31fae0f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""39b73f86-f415-4106-bd73-c0a0c31fae0f"",
                    ""permissionName"": ""View_Corporate_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""111"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""27add862-110c-419c-bf80-b2b03cbf03b1"",
                    ""permissionName"": ""Manage Roles"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""107"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""permissionId"": ""8de34031-13fa-472b-bf39-24ff8df9cd9f"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8de34031-13fa-472b-bf39-24ff8df9cd9f"",
                    ""permissionName"": ""Add_Email_Templates"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""122"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": ""Test"",
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
        ""name"": ""Test"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""permissionId"": ""193b16c6-38a2-49a7-a8a7-a69db94173f3"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""193b16c6-38a2-49a7-a8a7-a69db94173f3"",
                    ""permissionName"": ""SideBar_CanView_Admin"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""105"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""permissionId"": ""acd2601a-eb9b-417b-9e34-4f8d5a4131c5"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""acd2601a-eb9b-417b-9e34-4f8d5a4131c5"",
                    ""permissionName"": ""Manage Brand Admins"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""126"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""permissionId"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""590f06f7-bd97-41a3-9a80-47b8aa19453c"",
                    ""permissionName"": ""Manage Brands"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""112"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""permissionId"": ""8142239c-94f7-4364-a005-2d0b01b90070"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""8142239c-94f7-4364-a005-2d0b01b90070"",
                    ""permissionName"": ""xUnit Regular Permission"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""120"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""permissionId"": ""5bc98418-4f6e-4cb0-aee5-d7bd53861f8e"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""5bc98418-4f6e-4cb0-aee5-d7bd53861f8e"",
                    ""permissionName"": ""xUnit Brand Admin Permission"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""114"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""permissionId"": ""92161509-7c45-407d-aede-53c98f7b99fa"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""92161509-7c45-407d-aede-53c98f7b99fa"",
                    ""permissionName"": ""xUnit Admin Permission"",
                    ""adminAccessOnly"": true,
                    ""groupId"": null,
                    ""code"": ""123"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": true,
        ""isBrandAdmin"": false
    },
    {
        ""id"": ""fcf2f5d6-cfd1-4d3c-b23d-138e1ca6d984"",
        ""name"": ""Test One Perm"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": null,
            ""webSiteUrl"": null,
            ""onlineOrderingUrl"": null,
            ""posUrlPrimary"": null,
            ""posUrlSecondary"": null,
            ""primaryDatabaseId"": null,
            ""secondaryDatabaseId"": null,
            ""storeId"": null,
            ""active"": false,
            ""updatedById"": null,
            ""updatedTime"": ""0001-01-01T00:00:00"",
            ""grubHubId"": null,
            ""sharing"": null,
            ""brandFeatures"": []
        },
        ""rolePermissions"": [
            {
                ""roleId"": ""fcf2f5d6-cfd1-4d3c-b23d-138e1ca6d984"",
                ""permissionId"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""9ebfd75e-9f09-4654-8452-31b872ab4fbb"",
                    ""permissionName"": ""SideBar_CanView_Marketing"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""124"",
                    ""permissionGroup"": null
                }
            },
            {
                ""roleId"": ""fcf2f5d6-cfd1-4d3c-b23d-138e1ca6d984"",
                ""permissionId"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                ""role"": null,
                ""permission"": {
                    ""id"": ""04777e4d-8809-4ec3-9aa9-06e2248963f4"",
                    ""permissionName"": ""SideBar_CanView_Donations"",
                    ""adminAccessOnly"": false,
                    ""groupId"": null,
                    ""code"": ""100"",
                    ""permissionGroup"": null
                }
            }
        ],
        ""description"": null,
        ""isAdmin"": false,
        ""isBrandAdmin"": false
    }
]";

    /// <summary>
    /// Each new RolesStore parses RolesJson again through this initializer. Two instances therefore
    /// never share Role objects, so a test can add or remove entries on one without affecting
    /// another. Newtonsoft matches the camelCase JSON names to the Role members without regard to
    /// case and, by default, ignores JSON properties that have no matching member. If the JSON
    /// fails to parse, the exception surfaces from the RolesStore constructor.
    /// </summary>
    public List<Role> Roles { get; set; } = JsonConvert.DeserializeObject<List<Role>>(RolesJson);
    /// <summary>
    /// This list is parsed once during type initialisation and shared by every user of RolesStore,
    /// so any change made through it is seen everywhere for the rest of the process. Static
    /// initializers run in text order, and RolesJson is declared above this field, so it already
    /// holds the JSON here. Moving this field above RolesJson would pass null to the deserializer.
    /// A parse failure at this point would surface as a TypeInitializationException on first use of
    /// the class.
    /// </summary>
    public static List<Role> RoleTest = JsonConvert.DeserializeObject<List<Role>>(RolesJson);
}
