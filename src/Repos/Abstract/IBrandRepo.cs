using App_ConsoleDx.Models;
using Lib_Common.Shared.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface class providing access to data layer for brands
    /// </summary>
    public interface IBrandRepo
    {
        /// <summary>
        /// Gets a Brand record by its ID 
        /// </summary>
        /// <param name="id">Brand ID to search for</param>
        /// <returns>A <see cref="Brand">Brand</see> data container</returns>
        Task<Brand> GetBrandByIdAsync(string id);

        /// <summary>
        /// Gets all brands
        /// </summary>
        /// <returns>List of <see cref="Brand">Brand</see> </returns>
        Task<List<Brand>> GetBrandsAsync();

        /// <summary>
        /// Creates new brand and all default objects (used by Daltatix for Add Brand request)
        /// </summary>
        /// <param name="brand"><see cref="BrandDTO">Brand DTO</see> model containing all settings needed to create brand</param>
        /// <returns>A <see cref="Brand">Brand</see> data container</returns>
        Task<Brand> CreateBrandAsync(BrandDTO brand);
        /// <summary>
        /// Creates new brand and all default objects (Authentication)
        /// </summary>
        /// <param name="brand"><see cref="BrandDTO">Brand DTO</see> model containing Id setting needed for authentication</param>
        /// <returns>True/false</returns>
        Task<bool> SaveBrandAsync(BrandDTO brand);

        /// <summary>
        /// Gets extended record of a brand object, including all setting related to a brand record
        /// </summary>
        /// <param name="id">The brand ID to retrieve</param>
        /// <returns>A <see cref="Brand">Brand</see> data container</returns>
        Task<Brand> GetBrandExtByIdAsync(string id);

        /// <summary>
        /// Gets default Permission levels associated with POS User for a specified Brand
        /// </summary>
        /// <returns>List of <see cref="PermissionLevelPosDTO"/></returns>
        Task<List<PermissionLevelPosDTO>> GetPermissionLevelsAsync(int? userEmpId);

        /// <summary>
        /// Saves POS User for a specified Brand
        /// </summary>
        /// <returns>employee id</returns>
        Task<int?> UpsertPosUser(UserPosDTO user);

        /// <summary>
        /// Check if brand has Unlayer Custome lib.
        /// </summary>
        Task<bool> IsUnlayerCustomeLibConfigured(string id);
    }
}
