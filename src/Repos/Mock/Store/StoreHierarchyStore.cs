/*
 * Builds a fixed in-memory set of three store hierarchy records for a mock repository, all under
 * one brand. Each record gets the folders from the injected folder store whose StoreHierarchyId
 * matches its own. The list is built once in the constructor, so folders added to the folder store
 * afterward do not appear here. StoreHierarchies exposes that list for reading, editing or
 * replacing.
 */
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace App_ConsoleDx.Repos.Mock.Store
{
    [ExcludeFromCodeCoverage]
    public partial class StoreHierarchyStore
    {
        #region ctor
        public StoreHierarchyStore(StoreHierarchyFoldersStore folderStore)
        {
            // Must be assigned before the next line, because GetStoreHierarchies reads
            // _folderStore; in the other order it would throw a NullReferenceException.
            _folderStore = folderStore;
            _list = GetStoreHierarchies();
        }
        #endregion

        #region fields
        private readonly StoreHierarchyFoldersStore _folderStore;
        /// <summary>
        /// The constructor always overwrites this initializer.
        /// </summary>
        private List<StoreHierarchyDTO> _list = new();
        #endregion

        #region private methods
        /// <summary>
        /// Each record parses the brand JSON separately, so the three records hold distinct
        /// BrandDTO instances with equal values.
        /// </summary>
        private List<StoreHierarchyDTO> GetStoreHierarchies()
        {
            // Folders are picked with Where on the hierarchy id and copied by ToList, so a
            // hierarchy with no matching folders gets an empty list rather than null.
            var hierarchy1 = new StoreHierarchyDTO()
            {
                StoreHierarchyId = "18e50fef-d87a-45df-b3da-2e1dfb43b4bd",
                Brand = JsonConvert.DeserializeObject<BrandDTO>("{\"id\":\"2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b\",\"brandName\":\"Contoso Kitchen\"}"),
                Name = "All Stores",
                Shared = true,
                AllowDuplicates = false,
                Owner = "Alice Smith",
                OwnerId = "9fdbfeed-651b-449a-8322-ba390f0d4566",
                HierarchyFolders = _folderStore.StoreHierarchyFolders.Where(x => x.StoreHierarchyId == "18e50fef-d87a-45df-b3da-2e1dfb43b4bd").ToList(),
            };
            var hierarchy2 = new StoreHierarchyDTO()
            {
                StoreHierarchyId = "58976db9-2088-4074-b2d3-d3ef033e59d3",
                Brand = JsonConvert.DeserializeObject<BrandDTO>("{\"id\":\"2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b\",\"brandName\":\"Contoso Kitchen\"}"),
                Name = "Carol's Group",
                Shared = false,
                AllowDuplicates = true,
                Owner = "Bob Test",
                OwnerId = "35fcf856-7d3e-45a8-b26a-b88ea09437e7",
                HierarchyFolders = _folderStore.StoreHierarchyFolders.Where(x => x.StoreHierarchyId == "58976db9-2088-4074-b2d3-d3ef033e59d3").ToList(),
            };
            var hierarchy3 = new StoreHierarchyDTO()
            {
                StoreHierarchyId = "2416f67c-ed41-43de-bd94-4e920d17565c",
                Brand = JsonConvert.DeserializeObject<BrandDTO>("{\"id\":\"2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b\",\"brandName\":\"Contoso Kitchen\"}"),
                Name = "Dave's Hierarchy",
                Shared = false,
                AllowDuplicates = false,
                Owner = "xUnitAdmin",
                OwnerId = "a537306e-1b1c-4dec-8069-7f83dd3c2fb7",
                HierarchyFolders = _folderStore.StoreHierarchyFolders.Where(x => x.StoreHierarchyId == "2416f67c-ed41-43de-bd94-4e920d17565c").ToList(),
            };
            return new List<StoreHierarchyDTO> { hierarchy1, hierarchy2, hierarchy3 };
        }
        #endregion

        #region public properties
        /// <summary>
        /// The getter returns the live list, so callers' Add or Remove calls change this store
        /// directly.
        /// </summary>
        public List<StoreHierarchyDTO> StoreHierarchies { get => _list; set => _list = value; }
        #endregion
    }
}
