/*
 * Role data access is asynchronous: listing roles, fetching one by string id, and create, save and
 * delete of Role models.
 */
using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    public interface IRoleRepo
    {
        Task<List<Role>> GetRolesAsync();
        Task<Role> GetRoleByIdAsync(string id);
        Task<Role> CreateRoleAsync(Role role);
        Task<bool> SaveRoleAsync(Role role);
        Task<bool> DeleteRoleAsync(Role role);
        /// <summary>
        /// Brand-admin creation and update take the same RolePostBrandAdminDTO. Creation returns a
        /// RoleDTO, while update returns only a bool.
        /// </summary>
        Task<Lib_Common.Identity.Dto.RoleDTO> CreateBrandAdminRole(Lib_Common.Identity.Dto.RolePostBrandAdminDTO exclPermsData);

        Task<bool> UpdateBrandAdminRole(Lib_Common.Identity.Dto.RolePostBrandAdminDTO exclPermsData);
    }
}
