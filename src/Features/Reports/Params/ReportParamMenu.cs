/*
 * Menu picker parameter that loads the brand's menus for the currently chosen stores and lists
 * them by name. When the Stores parameter changes to a different set, it clears its own selection
 * and reloads. Clearing the selection also reports the empty choice to the container.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace App_ConsoleDx.Features.Reports.Params;

[Authorize]
public class ReportParamMenu : ReportParamBase<int, KeyedItem<int>>
{
    [Inject] private IItemRepo _itemRepo { get; set; } = default!;

    /// <summary>
    /// Holds the store keys last used to load menus; it starts empty, so the first load passes an
    /// empty array.
    /// </summary>
    private string[] _stores { get; set; } = new string[0];
    private List<MenuDTO> _list { get; set; } = new List<MenuDTO>();
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        base.BuildRenderTree(__builder);
    }
    public override async Task ReportParameterChangedAsync(ReportParamEnum param, object value)
    {
        await base.ReportParameterChangedAsync(param, value);

        switch (param)
        {
            case ReportParamEnum.Stores:
                // Only the Stores parameter matters here. A set with the same keys in the same
                // order returns early, and a different order counts as a change.
                var stores = (string[])value;
                // Has content changed? no further action.
                if (value is not null)
                {
                    if (stores.SequenceEqual(_stores))
                    {
                        return;
                    }
                }
                // Null is stored as an empty array. A null value skips the comparison above and
                // always triggers a reload.
                if (value is not null)
                {
                    _stores = (string[])value;
                }
                else
                {
                    _stores = new string[] { };
                }

                // Clearing the selection reports a null menu to the container before the new list
                // is loaded.
                RemoveSelection();
                await InternalDataRefeshAsync();
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Shows progress through AppState while fetching. An ApiException is passed to the handler and
    /// rethrown, and the finally block resets InProgress on every path.
    /// </summary>
    protected override async Task RefreshDataAsync()
    {
        try
        {
            AppState.InProgress = true;
            _list = await _itemRepo.GetMenusAsync(AppState.User.Brand.BrandId, _stores);
            ItemsList = _list.Select(x => new KeyedItem<int>
            {
                Id = x.MenuId,
                Name = x.Name,
            }).OrderBy(x => x.Name).ToList();
        }
        catch (ApiException ex)
        {
            ApiExHandler.HandleApiException(ex);
            throw;
        }
        finally
        {
            AppState.InProgress = false;
        }
    }
    protected override async Task OnInitializedAsync()
    {
        // Type is set before the first load, so any notification from this component carries the
        // Menu type.
        Type = ReportParamEnum.Menu;
        await InternalDataRefeshAsync();

    }
}
