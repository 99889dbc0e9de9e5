/*
 * Turns three fixed JSON texts into user DTOs with Json.NET, so code that reads users gets a
 * known, repeatable set of records without calling any outside source. A UsersStore instance
 * parses the list text once, in its constructor, and keeps the result in a private list that the
 * Users property exposes for reading and for whole replacement. The two static properties and
 * GetUsers parse again on every call, so each caller receives fresh objects that no other caller
 * has touched. No member writes back to the JSON constants, so changes made to returned objects
 * disappear with those objects and never reach a later parse.
 */
using Lib_Common.Identity.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
    /// <summary>
    /// The attribute tells coverage tools to leave this class out of their reports, so its parsing
    /// code neither adds to nor takes from measured coverage. The only state is the one instance
    /// list. The static members share nothing with instances beyond the constant text that GetUsers
    /// parses, so reading CreatedUser or GetUserTest1 never changes what any store holds.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class UsersStore
    {

        /// <summary>
        /// JSON array of 21 user objects, ordered by ascending id string, all with the same brandId
        /// and an identical embedded brand object. The values differ between entries. phoneNumber
        /// is null in one entry and an empty string in two. permissionLevelPOS is null wherever
        /// empId is null, and the last entry has an empId but a null permissionLevelPOS. isEmployee
        /// is false in three entries, and userStatus is only ever 0 or 1. Role counts run from one
        /// to seven. A user's own isAdmin is not derived from its roles: several entries hold an
        /// isAdmin role while their own isAdmin is false.
        /// </summary>
        private const string userListJson = @"            [
    {
        ""id"": ""1847d136-a24a-4c62-b749-10364321ca98"",
        ""userName"": ""test2@on.com"",
        ""email"": ""test2@on.com"",
        ""phoneNumber"": ""1651225221"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test new user create2"",
        ""lastName"": ""T"",
        ""roles"": [
            {
                ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""name"": ""AssistantManager1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1349,
        ""permissionLevelPOS"": 1049,
        ""userStatus"": 0
    },
    {
        ""id"": ""18a7981d-0b36-4cbf-ac38-c2b583afea05"",
        ""userName"": ""123123@mail.com"",
        ""email"": ""123123@mail.com"",
        ""phoneNumber"": ""1234567890"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Create"",
        ""lastName"": ""Test"",
        ""roles"": [
            {
                ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""name"": ""Assistant Manager 1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""12312312"",
        ""empId"": 1298,
        ""permissionLevelPOS"": 1055,
        ""userStatus"": 0
    },
    {
        ""id"": ""35fcf856-7d3e-45a8-b26a-b88ea09437e7"",
        ""userName"": ""BobSmith@email.com"",
        ""email"": ""BobSmith@email.com"",
        ""phoneNumber"": ""1111111111"",
        ""isAdmin"": true,
        ""isEmployee"": true,
        ""firstName"": ""Bob"",
        ""lastName"": ""Smith"",
        ""roles"": [
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": ""https://private-storage.example/blob/Avatar/35fcf856-7d3e-45a8-b26a-b88ea09437e7.jpg"",
        ""jobDescription"": null,
        ""empId"": 1,
        ""permissionLevelPOS"": 1049,
        ""userStatus"": 1
    },
    {
        ""id"": ""36c4b99d-8298-42f1-9c42-0662ec3d9697"",
        ""userName"": ""jdoe@company.example"",
        ""email"": ""jdoe@company.example"",
        ""phoneNumber"": ""5550100001"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Jane"",
        ""lastName"": ""Doe"",
        ""roles"": [
            {
                ""id"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""name"": ""New Test Role Refactor"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""name"": ""Test"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""name"": ""Test Role W/ New Hierarchy"",
                ""description"": ""Test"",
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""name"": ""Test New Role Validation"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""9b393b2a-2fe3-48d4-be0b-f5b7ffbf3b93"",
                ""name"": ""KKK1"",
                ""description"": ""sdsdsdfs"",
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""name"": ""Assistant Manager 1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""name"": ""AssistantManager1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1330,
        ""permissionLevelPOS"": 1050,
        ""userStatus"": 1
    },
    {
        ""id"": ""49972352-29c3-4f42-a899-c57ad84effe7"",
        ""userName"": ""safds@sdfdsf.com"",
        ""email"": ""safds@sdfdsf.com"",
        ""phoneNumber"": null,
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Sds"",
        ""lastName"": ""Dsd"",
        ""roles"": [
            {
                ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""name"": ""Assistant Manager 1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1342,
        ""permissionLevelPOS"": 1049,
        ""userStatus"": 0
    },
    {
        ""id"": ""5439f85c-6ac6-46c3-b832-25e4f5f6b99e"",
        ""userName"": ""gffdghj@dmk.com"",
        ""email"": ""gffdghj@dmk.com"",
        ""phoneNumber"": ""6641216667"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test bug 22594"",
        ""lastName"": ""User"",
        ""roles"": [
            {
                ""id"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""name"": ""Test New Role Validation"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 0
    },
    {
        ""id"": ""5c10cb2a-608f-4046-89c1-6b212201e399"",
        ""userName"": ""test@ad.con"",
        ""email"": ""test@ad.con"",
        ""phoneNumber"": ""1135515202"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test"",
        ""lastName"": ""Ndfdn,m"",
        ""roles"": [
            {
                ""id"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""name"": ""Test"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""e1670684-f32e-4ab8-8ba2-dbda83d0b485"",
                ""name"": ""One report role"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""d044db15-97e6-434d-aad4-b25617a41cac"",
                ""name"": ""Tes123"",
                ""description"": ""ddd"",
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""74152c31-e8a2-477a-bb7e-fd972ffa0add"",
                ""name"": ""Edit Store Hierarhy"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""5c5cb3ca-677e-46f1-8d34-a1555bee1cba"",
                ""name"": ""New Test Role Refactor"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1395,
        ""permissionLevelPOS"": 1049,
        ""userStatus"": 0
    },
    {
        ""id"": ""60512ad5-d002-426a-a36d-5ec03ffb99fc"",
        ""userName"": ""tt@dgdf.on"",
        ""email"": ""tt@dgdf.on"",
        ""phoneNumber"": ""1115121322"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test user create"",
        ""lastName"": ""T"",
        ""roles"": [
            {
                ""id"": ""d044db15-97e6-434d-aad4-b25617a41cac"",
                ""name"": ""Tes123"",
                ""description"": ""ddd"",
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1348,
        ""permissionLevelPOS"": 1049,
        ""userStatus"": 0
    },
    {
        ""id"": ""6be8ee09-1017-4487-a594-0af2cabf872b"",
        ""userName"": ""gdf@fdbgb.cd"",
        ""email"": ""gdf@fdbgb.cd"",
        ""phoneNumber"": """",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Tets"",
        ""lastName"": ""Sdds'"",
        ""roles"": [
            {
                ""id"": ""e6869b16-e2b9-4632-9b4d-6e5f77629c29"",
                ""name"": ""Test Role W/ New Hierarchy"",
                ""description"": ""Test"",
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""name"": ""AssistantManager1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""name"": ""Assistant Manager 1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""wefsdf"",
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 0
    },
    {
        ""id"": ""7013bd32-5b2e-477b-ba67-f6111b07e9ab"",
        ""userName"": ""BrandAdmin@email.com"",
        ""email"": ""BrandAdmin@email.com"",
        ""phoneNumber"": ""1661556212"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Brand"",
        ""lastName"": ""Admin"",
        ""roles"": [
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1328,
        ""permissionLevelPOS"": 1049,
        ""userStatus"": 1
    },
    {
        ""id"": ""80c7a437-d3ed-47f1-b4b0-01fe606a58a6"",
        ""userName"": ""dsgfgj@fdfbsghfd.cdd"",
        ""email"": ""dsgfgj@fdfbsghfd.cdd"",
        ""phoneNumber"": ""1656512222"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test for Alice"",
        ""lastName"": ""Dd"",
        ""roles"": [
            {
                ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""name"": ""AssistantManager1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 0
    },
    {
        ""id"": ""9fdbfeed-651b-449a-8322-ba390f0d4566"",
        ""userName"": ""AliceSmith@email.com"",
        ""email"": ""AliceSmith@email.com"",
        ""phoneNumber"": ""4569825222"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Alice"",
        ""lastName"": ""Smith"",
        ""roles"": [
            {
                ""id"": ""fcf2f5d6-cfd1-4d3c-b23d-138e1ca6d984"",
                ""name"": ""Test One Perm"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""//!@#$%^&*()_+?><:\""{}|\\][;'/.,`~"",
        ""empId"": 1306,
        ""permissionLevelPOS"": 1053,
        ""userStatus"": 1
    },
    {
        ""id"": ""a518ce8f-bef7-4dcd-a959-90766ee1e0ad"",
        ""userName"": ""fake@email.com"",
        ""email"": ""fake@email.com"",
        ""phoneNumber"": ""1234567890"",
        ""isAdmin"": true,
        ""isEmployee"": true,
        ""firstName"": ""Created"",
        ""lastName"": ""255 limit for job desc"",
        ""roles"": [
            {
                ""id"": ""f7299ff8-7535-4b70-bf29-2a5589fd8185"",
                ""name"": ""Test"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""Lorem ipsum dolor sit amet, consectetur adipiscing elit. Nunc ut sapien nec risus tincidunt hendrerit non non sem. Pellentesque semper velit est, non euismod turpis semper vel. Lorem ipsum dolor sit amet, consectetur adipiscing elit. Nunc ut sapien nec ri"",
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 0
    },
    {
        ""id"": ""b8c3bf26-e0c0-4289-9336-ead67fca7321"",
        ""userName"": ""dsgjkfs@dgmfc.ckd"",
        ""email"": ""dsgjkfs@dgmfc.ckd"",
        ""phoneNumber"": ""1656155511"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test2"",
        ""lastName"": ""Test22"",
        ""roles"": [
            {
                ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""name"": ""Assistant Manager 1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""sdsfdfd sf "",
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 0
    },
    {
        ""id"": ""bab84026-737f-409e-aa42-b9140e4718f9"",
        ""userName"": ""qa.user@company.example"",
        ""email"": ""qa.user@company.example"",
        ""phoneNumber"": """",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Y"",
        ""lastName"": ""I"",
        ""roles"": [
            {
                ""id"": ""859f8065-13e4-466d-add8-2b65eb2b2ae8"",
                ""name"": ""Assistant Manager 1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""dfds33"",
        ""empId"": 1304,
        ""permissionLevelPOS"": 1053,
        ""userStatus"": 1
    },
    {
        ""id"": ""bcf97888-f3c7-4829-914c-f448403e700e"",
        ""userName"": ""test3@on1.com"",
        ""email"": ""test3@on1.com"",
        ""phoneNumber"": ""1615556152"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Test create3"",
        ""lastName"": ""Dsds"",
        ""roles"": [
            {
                ""id"": ""d044db15-97e6-434d-aad4-b25617a41cac"",
                ""name"": ""Tes123"",
                ""description"": ""ddd"",
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 0
    },
    {
        ""id"": ""cf239db3-c87f-47be-954f-6bf37cbd4a63"",
        ""userName"": ""whatever@mail.com"",
        ""email"": ""whatever@mail.com"",
        ""phoneNumber"": ""1234556789"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Name"",
        ""lastName"": ""Name"",
        ""roles"": [
            {
                ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""name"": ""AssistantManager1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": ""231"",
        ""empId"": 1303,
        ""permissionLevelPOS"": 1051,
        ""userStatus"": 0
    },
    {
        ""id"": ""e171f448-d56c-4d4c-8a82-fb5e1ea70a7a"",
        ""userName"": ""test55@company.example"",
        ""email"": ""test55@company.example"",
        ""phoneNumber"": ""1234567890"",
        ""isAdmin"": false,
        ""isEmployee"": false,
        ""firstName"": ""FIrst Name"",
        ""lastName"": ""Last Name"",
        ""roles"": [
            {
                ""id"": ""e1670684-f32e-4ab8-8ba2-dbda83d0b485"",
                ""name"": ""One report role"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 1
    },
    {
        ""id"": ""e9628542-26f2-484c-8107-85fadae75ba2"",
        ""userName"": ""test44@company.example"",
        ""email"": ""test44@company.example"",
        ""phoneNumber"": ""1111111113"",
        ""isAdmin"": false,
        ""isEmployee"": false,
        ""firstName"": ""First Nam"",
        ""lastName"": ""Last Name"",
        ""roles"": [
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 1
    },
    {
        ""id"": ""eb2925d1-6d98-4674-917a-6b8410ca6a95"",
        ""userName"": ""TestBrandAdminUser13@test.com"",
        ""email"": ""TestBrandAdminUser13@test.com"",
        ""phoneNumber"": ""4489598655"",
        ""isAdmin"": false,
        ""isEmployee"": false,
        ""firstName"": ""Z2"",
        ""lastName"": ""ZY"",
        ""roles"": [
            {
                ""id"": ""d3a2e7d0-5b26-4ca4-a944-574cd4afe324"",
                ""name"": ""AssistantManager1"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": """",
        ""empId"": null,
        ""permissionLevelPOS"": null,
        ""userStatus"": 1
    },
    {
        ""id"": ""fcc67196-b325-4fcb-90f1-28f8c6908e0b"",
        ""userName"": ""sample.user@mail.example"",
        ""email"": ""sample.user@mail.example"",
        ""phoneNumber"": ""4545454885"",
        ""isAdmin"": false,
        ""isEmployee"": true,
        ""firstName"": ""Yu"",
        ""lastName"": ""Is"",
        ""roles"": [
            {
                ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
                ""name"": ""Brand Admin"",
                ""description"": null,
                ""isAdmin"": true,
                ""isBrandAdmin"": false
            },
            {
                ""id"": ""405e8ae9-8d87-436e-b940-15f38c05140c"",
                ""name"": ""Test New Role Validation"",
                ""description"": null,
                ""isAdmin"": false,
                ""isBrandAdmin"": false
            }
        ],
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""brand"": {
            ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
            ""name"": ""Daltatix Dev Store"",
            ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
        ""avatarUrl"": null,
        ""jobDescription"": null,
        ""empId"": 1325,
        ""permissionLevelPOS"": null,
        ""userStatus"": 1
    }
]";

        /// <summary>
        /// A single user object whose id appears nowhere in the list text. Its empId is 1396, one
        /// above 1395, the highest empId in the list, so it cannot collide with a listed employee
        /// number. It holds one role, the isAdmin role that list entries also use, while its own
        /// isAdmin is false. It shares the list's brandId and brand object. Nothing in this class
        /// adds it to any store's list, so a caller that wants it among Users must add it itself,
        /// and it then sits only in that one store's list.
        /// </summary>
        private const string createdUserJson = @"            {
  ""id"": ""a36e8b07-85ee-40d6-9430-7c86e990b83a"",
  ""userName"": ""fakeemail@email.com"",
  ""email"": ""fakeemail@email.com"",
  ""phoneNumber"": ""1234567890"",
  ""isAdmin"": false,
  ""isEmployee"": true,
  ""firstName"": ""Fake Unit Test User"",
  ""lastName"": ""Fake Unit Test User"",
  ""roles"": [
    {
      ""id"": ""029fa246-b40b-436e-bd5e-a3d7444c258c"",
      ""name"": ""Brand Admin"",
      ""description"": null,
      ""isAdmin"": true,
      ""isBrandAdmin"": false
    }
  ],
  ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
  ""brand"": {
    ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
    ""name"": ""Daltatix Dev Store"",
    ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
  ""avatarUrl"": null,
  ""jobDescription"": ""Fake Unit Test User"",
  ""empId"": 1396,
  ""permissionLevelPOS"": 1050,
  ""userStatus"": 0
}";

        /// <summary>
        /// A fuller form of the list entry whose id starts e171f448. Its top-level values match
        /// that entry. Its single role also carries a nested brand, whose contentFolderUrl is null
        /// unlike the outer brand, and a rolePermissions array of two links. Each link repeats the
        /// parent role id as roleId, gives the same id as both permissionId and permission.id, and
        /// sets role to null, so nothing points back up to the parent role. userStatus comes before
        /// empId here, unlike in the list; JSON object parsing ignores member order, so this
        /// changes nothing.
        /// </summary>
        private const string getUserJson1 = @"            {
    ""id"": ""e171f448-d56c-4d4c-8a82-fb5e1ea70a7a"",
    ""userName"": ""test55@company.example"",
    ""email"": ""test55@company.example"",
    ""phoneNumber"": ""1234567890"",
    ""isAdmin"": false,
    ""isEmployee"": false,
    ""firstName"": ""FIrst Name"",
    ""lastName"": ""Last Name"",
    ""roles"": [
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
        }
    ],
    ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
    ""brand"": {
        ""brandId"": ""2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b"",
        ""name"": ""Daltatix Dev Store"",
        ""contentFolderUrl"": ""https://public-storage.example/content/brand"",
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
    ""avatarUrl"": null,
    ""jobDescription"": null,
    ""userStatus"": 1,
    ""empId"": null,
    ""permissionLevelPOS"": null
}";

        /// <summary>
        /// Backing list for Users. The constructor replaces this initial empty list before any
        /// caller can reach the instance, so a new store starts with the 21 parsed users rather
        /// than an empty list. Each instance owns its own list object, so two stores never share
        /// entries unless a caller assigns the same list to both through the setter.
        /// </summary>
        private List<UserDTO> _users = new List<UserDTO> { };


        // constructor
        public UsersStore()
        {
            // Fills the list through GetUsers, so every instance gets a separate list of separate
            // DTOs. Adding, removing or editing users on one store leaves other stores and later
            // GetUsers calls untouched. If the list text stopped being valid JSON, Json.NET would
            // throw here and no instance could be constructed. Any edit to userListJson must
            // therefore keep both JSON syntax and the verbatim-string rule that a quote is written
            // twice.
            _users = GetUsers();
        }

        /// <summary>
        /// Static, so callers read it without building a store. The value has no link to any
        /// instance's list: a store's Users does not contain this user unless a caller adds it. Its
        /// contents are fixed by createdUserJson alone.
        /// </summary>
        public static UserDTO CreatedUser
        {
            // There is no setter and no cached field behind this property, so every read runs the
            // deserialization below again. Callers cannot replace the value, only change the copy
            // they were given.
            get
            {
                // Deserializes createdUserJson with Json.NET's default settings each time it is
                // read, so two reads give two distinct objects with equal contents. Comparing them
                // by reference yields false, and changing one leaves the other and every later
                // read unchanged. Code that matches a result against this value must compare
                // fields such as id or empId, not references. Json.NET matches the camelCase JSON
                // names to properties without regard to case by default, so the text's naming does
                // not need to match the DTO's casing.
                return JsonConvert.DeserializeObject<UserDTO>(createdUserJson);
            }
        }

        /// <summary>
        /// Static like CreatedUser, and equally unrelated to any store's list. Its id also appears
        /// among the list entries, so a lookup by that id in a fresh store's Users finds the
        /// lighter list form. This property gives the form with brand and permission data on the
        /// role.
        /// </summary>
        public static UserDTO GetUserTest1
        {
            // Getter only, with no cached field behind it, so each read parses getUserJson1 afresh
            // and a caller's edits never reach the next reader.
            get
            {
                // Returns a new DTO on every read, built with Json.NET defaults. The role objects
                // here carry brand and rolePermissions members that the list text lacks. If the
                // role type has properties for them they are filled. If it does not, the default
                // settings skip unknown JSON members instead of failing, and only the shared
                // fields come through. Two reads give equal but separate objects, so references
                // from one read, including its nested roles and permission links, are never shared
                // with another.
                return JsonConvert.DeserializeObject<UserDTO>(getUserJson1);
            }
        }

        /// <summary>
        /// Static, so both the constructor and callers without an instance use it. Each call
        /// returns a new list of 21 new DTOs, never the list held by any store. For example,
        /// removing three users from a store's Users leaves 18 there, while a later GetUsers call
        /// still returns all 21 original entries, because the source is the unchanged constant
        /// text.
        /// </summary>
        public static List<UserDTO> GetUsers()
        {
            // Parses with Json.NET defaults. The verbatim string opens with spaces before the
            // bracket, and the reader skips them as whitespace. Each doubled quote in the source
            // is one quote character in the string. In the job description full of punctuation,
            // the source \"" becomes \" in the string, which JSON reads as a literal quote in the
            // value, and \\ decodes to a single backslash. The null values for members such as
            // empId need DTO members that accept null; otherwise this call throws and the
            // constructor fails with it.
            return JsonConvert.DeserializeObject<List<UserDTO>>(userListJson);
        }
        /// <summary>
        /// Gives read and write access to this store's own list. Because the getter hands out the
        /// list itself rather than a copy, edits made through it persist on this store for as long
        /// as it lives.
        /// </summary>
        public List<UserDTO> Users
        {
            // Returns the live reference. Two reads give the same list object, so a caller holding
            // it sees any Add, Remove or item edits that others later make through this store.
            // Enumerating it while another caller changes it fails as it would for any List.
            get { return _users; }
            // Replaces the whole list as given, with no checks. After a null assignment the getter
            // returns null. After assigning a caller's own list, the caller and this store share
            // that one object, so changes on either side show on both. Assigning GetUsers()
            // restores the original 21 entries.
            set { _users = value; }
        }

    }

}
