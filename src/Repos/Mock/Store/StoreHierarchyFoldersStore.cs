/*
 * Builds sample store hierarchy folders as seven StoreHierarchyFolderDTO objects linked into trees
 * by ParentId, with stores pulled by key from StoresStore.Stores. Three folders have a null
 * ParentId and each has its own StoreHierarchyId, so they form separate hierarchies. Only the All
 * Stores tree has children: California and New York, and under California, Northern and Southern.
 * The list is built when an instance is created.
 */
using Lib_Common.Shared.Dto;

namespace App_ConsoleDx.Repos.Mock.Store
{

    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class StoreHierarchyFoldersStore
    {
        /// <summary>
        /// The initializer runs for each new instance, so instances never share folder objects.
        /// Stores found in StoresStore.Stores are the same objects in every instance, because the
        /// lookup returns the stored reference.
        /// </summary>
        public List<StoreHierarchyFolderDTO> StoreHierarchyFolders { get; set; } = GetStoreFolders();

        /// <summary>
        /// Each ParentId repeats its parent's StoreHierarchyFolderId as a literal, so changing a
        /// folder id means changing every child that names it.
        /// </summary>
        private static List<StoreHierarchyFolderDTO> GetStoreFolders()
        {
#pragma warning disable
            var rootHierarchyAll = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "fc049b95-e64e-4a84-add6-78f0b9bdfaaa",
                Name = "All Stores",
                ParentId = null,
                StoreHierarchyId = "18e50fef-d87a-45df-b3da-2e1dfb43b4bd",
                Stores = new List<StoreDTO>()
            };


            // Stores come from StoresStore.Stores by key. That sample holds other shops, so a key it
            // lacks gets a store of its own with that key as its name.
            static StoreDTO Store(string key) => StoresStore.Stores.FirstOrDefault(x => x.StoreKey == key) ?? new StoreDTO { StoreKey = key, Name = key };

            // Store 1171401 appears here and again under New York, so one store can sit in more
            // than one folder.
            var hierarchyCalifornia = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "c8c28706-3918-494f-a9a1-abe3471ebe9c",
                Name = "California",
                ParentId = "fc049b95-e64e-4a84-add6-78f0b9bdfaaa",
                StoreHierarchyId = "18e50fef-d87a-45df-b3da-2e1dfb43b4bd",
                Stores = new List<StoreDTO>()
                {
                    Store("61wz"),
                    Store("1096284"),
                    Store("1114506"),
                    Store("1171401")
                }
            };

            var hierarchyNewYork = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "be10f898-5ac1-4964-97b7-9108137556cf",
                Name = "New York",
                ParentId = "fc049b95-e64e-4a84-add6-78f0b9bdfaaa",
                StoreHierarchyId = "18e50fef-d87a-45df-b3da-2e1dfb43b4bd",
                Stores = new List<StoreDTO>()
                {
                    Store("1171401"),
                    Store("1400609"),
                    Store("1433195")
                }
            };

            // Its ParentId is California's id, and California's ParentId is the All Stores id,
            // giving the path All Stores > California > Northern. It keeps its root's
            // StoreHierarchyId.
            var northernCalifornia = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "5adb1bd6-4a8b-413f-88ec-d13493d0e722",
                Name = "Northern",
                ParentId = "c8c28706-3918-494f-a9a1-abe3471ebe9c",
                StoreHierarchyId = "18e50fef-d87a-45df-b3da-2e1dfb43b4bd",
                Stores = new List<StoreDTO>()
                {
                    Store("1497879"),
                    Store("2624246"),
                    Store("2751860"),
                    Store("2873589"),
                    Store("2923632")
                }
            };

            // Has an empty store list and no child folders.
            var southernCalifornia = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "905f53cf-1559-4b73-95f6-42f69b221984",
                Name = "Southern",
                ParentId = "c8c28706-3918-494f-a9a1-abe3471ebe9c",
                StoreHierarchyId = "18e50fef-d87a-45df-b3da-2e1dfb43b4bd",
                Stores = new List<StoreDTO>(),
            };

            // A second root, with its own StoreHierarchyId and no stores or children.
            var rootHierarchyAlex = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "883cc86f-c476-47f1-838a-d9067829b12d",
                Name = "Alex's Group",
                ParentId = null,
                StoreHierarchyId = "58976db9-2088-4074-b2d3-d3ef033e59d3",
                Stores = new List<StoreDTO>()
            };


            // A third root, likewise empty.
            var rootHierarchySam = new StoreHierarchyFolderDTO()
            {
                StoreHierarchyFolderId = "7623d033-7771-4d2f-a76b-a9ba7e70c36a",
                Name = "Sam's Hierarchy",
                ParentId = null,
                StoreHierarchyId = "2416f67c-ed41-43de-bd94-4e920d17565c",
                Stores = new List<StoreDTO>(),
            };

#pragma warning restore
            // In this order parents come before their children, but the list mixes the three
            // hierarchies, so trees are told apart by ParentId and StoreHierarchyId rather than by
            // position.
            return new List<StoreHierarchyFolderDTO>() {rootHierarchyAll, hierarchyCalifornia, hierarchyNewYork,
                northernCalifornia, southernCalifornia, rootHierarchyAlex, rootHierarchySam};
        }
    }
}
