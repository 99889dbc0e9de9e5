using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;

namespace App_ConsoleDx.Services;

/// <summary>
/// The side bar's menu items, read once from the console API.
/// </summary>
public class SideBarMenuItemsService
{
    private readonly ISideBarMenuItemsRepo _repo;
    private Task<List<AppMenuItem>>? _items;

    public SideBarMenuItemsService(ISideBarMenuItemsRepo repo)
    {
        _repo = repo;
    }

    public Task<List<AppMenuItem>> SideBarMenuItemsList => _items ??= _repo.GetSideBarMenuItemsAsync();
}
