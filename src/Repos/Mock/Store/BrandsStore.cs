/*
 * Holds fixed JSON text for brands, one detailed brand and a brand permission list, and exposes
 * each through a static property. Each property parses its string with Newtonsoft.Json on every
 * read, and nothing is cached. So each get returns a new object graph, and a caller that edits the
 * result leaves later reads unchanged.
 */
using System.Collections.Generic;

using Lib_Common.Shared.Dto;

using App_ConsoleDx.Models;

using Newtonsoft.Json;


namespace App_ConsoleDx.Repos.Mock.Store
{
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public static partial class BrandsStore
    {
        #region Statics
        /// <summary>
        /// A brand creation result with BrandId 0 and no PermissionLevel member, so that property
        /// keeps whatever default the Brand type gives it.
        /// </summary>
        static string createdBrandJson = @"{""BrandId"":0,""TenantId"":1,""BrandName"":""Test plugins"",""ContactEmail"":null,""ContactPhone"":null}";
        /// <summary>
        /// Three brands with ids 1, 9 and 20. Only brand 20 has PermissionLevel 100, and the others
        /// have 0. Brand 20 is also the brand the entry in brandPermJson refers to.
        /// </summary>
        static string brandsJson = @"[{""BrandId"":1,""TenantId"":1,""BrandName"":""Brand 1"",""ContactEmail"":null,""ContactPhone"":null,""PermissionLevel"":0},{""BrandId"":9,""TenantId"":1,""BrandName"":""Test plugins"",""ContactEmail"":null,""ContactPhone"":null,""PermissionLevel"":0},{""BrandId"":20,""TenantId"":1,""BrandName"":""Brand 9"",""ContactEmail"":null,""ContactPhone"":null,""PermissionLevel"":100}]";
        /// <summary>
        /// Brand 1 with nested identity domains and three buildings. Building 110 has an empty
        /// Locations array, so its list deserializes as empty rather than null.
        /// </summary>
        static string brandExtJson = @"{""BrandId"":1,""TenantId"":1,""BrandName"":""Brand 1"",""ContactEmail"":null,""ContactPhone"":null,""PermissionLevel"":0,""ClientIdentityDomains"":[{""ClientIdentityDomainId"":1,""BrandId"":1,""AzureTenantId"":""tenant.example"",""PrimaryDomain"":""tenant.example"",""SecondaryIddp"":""test-brand-idp""}],""Buildings"":[{""BuildingId"":1,""BrandId"":1,""BuildingName"":""Vessel A"",""BuildingDescription"":""Vesselfest mah boi cap'n"",""BuildingStatus"":""Active"",""BuildingTimeZone"":""(UTC) Coordinated Universal Time"",""PermissionLevel"":0,""Locations"":[{""LocationId"":2,""BuildingId"":1,""LocationName"":""Main Deck"",""LocationDescription"":""Where the fancy people play"",""PermissionLevel"":0},{""LocationId"":4,""BuildingId"":1,""LocationName"":""Main Deck (?)"",""LocationDescription"":""Where the fancy people play"",""PermissionLevel"":0},{""LocationId"":6,""BuildingId"":1,""LocationName"":""3rd Deck"",""LocationDescription"":""Where the other people play"",""PermissionLevel"":0},{""LocationId"":10,""BuildingId"":1,""LocationName"":""Test Location"",""LocationDescription"":""Fancy place"",""PermissionLevel"":0}]},{""BuildingId"":2,""BrandId"":1,""BuildingName"":""NODE1-BUILDING"",""BuildingDescription"":null,""BuildingStatus"":""Active"",""BuildingTimeZone"":""(UTC-07:00) Mountain Time (US & Canada)"",""PermissionLevel"":10,""Locations"":[{""LocationId"":3,""BuildingId"":2,""LocationName"":""NODE1-LOCATION"",""LocationDescription"":"""",""PermissionLevel"":10},{""LocationId"":9,""BuildingId"":2,""LocationName"":""QA ACTION LOCATION"",""LocationDescription"":""Location for QA Triclops test"",""PermissionLevel"":10},{""LocationId"":11,""BuildingId"":2,""LocationName"":""Location 1 of Node 1"",""LocationDescription"":""Node 1 Location Description"",""PermissionLevel"":10}]},{""BuildingId"":110,""BrandId"":1,""BuildingName"":""New Productional Building Name1"",""BuildingDescription"":"""",""BuildingStatus"":"""",""BuildingTimeZone"":""(UTC)"",""PermissionLevel"":1000,""Locations"":[]}]}";
        /// <summary>
        /// A single entry for BrandId 20 whose BuildingId is null.
        /// </summary>
        static string brandPermJson = @"[{""ProfileId"":100056,""ClientId"":1,""PrimaryDomain"":""tenant.example"",""FirstName"":""Sample"",""LastName"":""User"",""Email"":""user1@mail.example"",""BrandId"":20,""BuildingId"":null,""PermissionLevel"":10000,""ReceiveEmails"":false,""RoleId"":101,""RoleName"":""Brand Admin""}]";
        #endregion

        public static List<Brand> Brands
        {
            // Parses brandsJson again on each access, so edits to the returned list or its items
            // never reach the next read.
            get { return JsonConvert.DeserializeObject<List<Brand>>(brandsJson); }
        }
        ///Brand creation response
        public static Brand CreatedBrand
        {
            get { return JsonConvert.DeserializeObject<Brand>(createdBrandJson); }
        }
        public static Brand BrandExt
        {
            // Nested arrays fill matching Brand members, and Newtonsoft's default settings skip
            // JSON members that Brand does not declare.
            get { return JsonConvert.DeserializeObject<Brand>(brandExtJson); }
        }
        public static List<PermissionLevelPosDTO> PosPerms
        {
            // Parses brandPermJson on each read, giving a list with one item.
            get {  return JsonConvert.DeserializeObject<List<PermissionLevelPosDTO>>(brandPermJson); }
        }
    }
}
