using Lib_Common.Identity.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Provides data layer methods to work with permissions and permission groups
    /// </summary>
    public interface IPermissionRepo
    {
        /// <summary>
        /// Gets all permission records
        /// </summary>
        /// <returns><see cref="PermissionDTO">List of permission containers</see></returns>
        Task<List<PermissionDTO>> GetPermissionsAsync();

        /// <summary>
        /// Gets all permission group records
        /// </summary>
        /// <returns><see cref="PermissionGroupDTO">List of permission group containers</see></returns>
        Task<List<PermissionGroupDTO>> GetPermissionGroupsAsync();
    }
}
