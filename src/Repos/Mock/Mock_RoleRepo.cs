/*
 * Keeps roles in an injected RolesStore list and implements create, read, update and delete over
 * it with short artificial delays; the brand admin role methods throw NotImplementedException.
 * Every repo given the same store instance sees the same roles. Create and save change the list
 * before their delay, while reads and deletes run after it.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Identity.Dto;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_RoleRepo : IRoleRepo
    {
        /// <summary>
        /// This store is shared with whoever injected it, so changes made here are visible to them
        /// and the reverse.
        /// </summary>
        private readonly RolesStore _roleStore;

        public Mock_RoleRepo(RolesStore roleStore)
        {
            _roleStore = roleStore;
        }

        public Task<RoleDTO?> CreateBrandAdminRole(RolePostBrandAdminDTO exclPermsData)
        {
            throw new NotImplementedException();
        }

        public async Task<Role> CreateRoleAsync(Role role)
        {
            // The role is added without any check for an existing Id, so two roles with the same
            // Id can coexist.
            _roleStore.Roles.Add(role);
            return await Task.Delay(150).ContinueWith(x =>
            {
                return role;
            });
        }

        public async Task<bool> DeleteRoleAsync(Role role)
        {
            return await Task.Delay(150).ContinueWith(x =>
            {
                // Remove returns false when no equal role is in the list, and that becomes the
                // method's result.
                return _roleStore.Roles.Remove(role);
            });
        }

        public async Task<Role> GetRoleByIdAsync(string id)
        {
            return await Task.Delay(200).ContinueWith(x =>
            {
                // No role with a matching Id yields null.
                return _roleStore.Roles.Where(a => a.Id == id).FirstOrDefault();
            });
        }

        public async Task<List<Role>> GetRolesAsync()
        {
            return await Task.Delay(500).ContinueWith(x =>
            {
                return _roleStore.Roles.OrderBy(y => y.Name).ToList();
            });
        }

        public async Task<bool> SaveRoleAsync(Role role)
        {
            // A null role, or an Id not found in the store, returns false at once without the
            // delay.
            if ( role == null )
            {
                return false;
            }

            var index = _roleStore.Roles.FindIndex(x => x.Id == role.Id);
            if ( index == -1 )
            {
                return false;
            }

            // Replaces the element in place so the list keeps its order. FindIndex gives the first
            // match, so only the first role with that Id is replaced.
            _roleStore.Roles[index] = role;
            return await Task.Delay(150).ContinueWith(x =>
            {
                return true;
            });
        }

        public Task<bool> UpdateBrandAdminRole(RolePostBrandAdminDTO exclPermsData)
        {
            throw new NotImplementedException();
        }
    }
}
