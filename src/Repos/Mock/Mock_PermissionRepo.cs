/*
 * Returns the static PermissionsStore permissions sorted by name after a 500 ms delay. Permission
 * groups are not implemented and throw.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Identity.Dto;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_PermissionRepo : IPermissionRepo
    {
        public Task<List<PermissionGroupDTO>> GetPermissionGroupsAsync()
        {
            throw new NotImplementedException();
        }
        public async Task<List<PermissionDTO>> GetPermissionsAsync()
        {
            return await Task.Delay(500).ContinueWith(x =>
            {
                // ToList builds a new list, so callers can reorder the result without touching the
                // store's order.
                return PermissionsStore.Permissions.OrderBy(y => y.PermissionName).ToList();
            });

        }

    }
}
