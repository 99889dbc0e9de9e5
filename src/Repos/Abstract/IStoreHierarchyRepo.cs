using System.Threading.Tasks;
using System.Collections.Generic;
using Lib_Common.Shared.Dto;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Store Hierarchies
    /// </summary>
    public interface IStoreHierarchyRepo
    {
        /// <summary>
        /// Gets Store Hierarchy rows from the Configuration API controller.
        /// </summary>
        /// <returns>List of <see cref="StoreHierarchyDTO">storeHierarchyDTO</see>, collection of StoreHierarchies.</returns>
        Task<List<StoreHierarchyDTO>> GetStoreHierarchiesAsync();

        /// <summary>
        /// Posts new Store Hierarchy values to the Configuration API controller.
        /// </summary>
        /// <param name="storeHierarchy">A <see cref="storeHierarchyDTO"> StoreHierarchyDTO</see> with new StoreHierarchy property values.</param>
        /// <returns>A <see cref="StoreHierarchyDTO"/>, containing the properties of the store object.</returns>
        Task<StoreHierarchyDTO> CreateStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy);

        /// <summary>
        /// Posts modified Store Hierarchy values to the Configuration API controller.
        /// </summary>
        /// <param name="storeHierarchy">A <see cref="storeHierarchyDTO"> StoreHierarchyDTO</see>, containing the store hierarchies unique ID and updated values.</param>
        /// <returns>True if the StoreHierarchy data was saved</returns>
        Task<bool> SaveStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy);

        /// <summary>
        /// Posts StoreHierarchy with ID to delete to the Configuration API controller.
        /// </summary>
        /// <param name="storeHierarchy">A <see cref="storeHierarchyDTO"> StoreHierarchyDTO</see>, containing the store hierarchies unique ID and updated values to delete.</param>
        /// <returns>True if thestore was deleted</returns>
        Task<bool> DeleteStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy);

    }

}
