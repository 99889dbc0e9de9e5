/*
 * A single asynchronous method returns the sidebar entries as a list of AppMenuItem.
 */
using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    public interface ISideBarMenuItemsRepo
    {
        Task<List<AppMenuItem>> GetSideBarMenuItemsAsync();
    }
}
