/*
 * Returns the static SidebarMenuItemList items through an asynchronous path with a zero delay, so
 * callers await it the same way as the other mock repositories.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_SideBarMenuItemsRepo : ISideBarMenuItemsRepo
    {
        public async Task<List<AppMenuItem>> GetSideBarMenuItemsAsync()
        {
            return await Task.Delay(0).ContinueWith(x =>
            {
                return SidebarMenuItemList.Items;
            });
        }
    }
}
