/*
 * Menu item picker parameter that lists the items of the menu chosen in the menu parameter, named
 * in the current culture and sorted by that name. A change of menu clears the current item
 * selection and reloads the list. With no menu chosen, the list is empty and the repository is not
 * called.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.Extensions.Localization;
using App_ConsoleDx.Shared.ResourceFiles;
using App_ConsoleDx.Features.Reports.Params.ParamModel;

namespace App_ConsoleDx.Features.Reports.Params;

[Authorize]
public class ReportParamMenuItem : ReportParamBase<int, KeyedItem<int>>
{
    [Inject] private IItemRepo _itemRepo { get; set; } = default!;



    private List<ItemDTO> _list { get; set; } = new List<ItemDTO>();
    private KeyedItem<int>? _currentMenu = null;

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        base.BuildRenderTree(__builder);
    }
    /// <summary>
    /// Returns equal only when both menus are non-null and share an Id. Two nulls count as
    /// different, so a null menu always triggers a reload.
    /// </summary>
    private static bool MenusAreEqual(KeyedItem<int>? val1, KeyedItem<int>? val2)
    {
        return val1 != null && val2 != null && val1.Id.Equals(val2.Id);
    }
    public override async Task ReportParameterChangedAsync(ReportParamEnum param, object value)
    {
        await base.ReportParameterChangedAsync(param, value);
        // The Menu value is the KeyedItem<int> that the SingleSelectedItem setter in
        // ReportParamBase reports, so it is cast back to that type; null passes through the cast.
        if (param == ReportParamEnum.Menu)
        {
            // Has content changed? no further action.
            if (MenusAreEqual((KeyedItem<int>)value, _currentMenu))
            {
                return;
            }
            RemoveSelection();
            _currentMenu = value is not null ? (KeyedItem<int>)value : null;
            await InternalDataRefeshAsync();
        }
    }
    protected override async Task RefreshDataAsync()
    {
        try
        {
            AppState.InProgress = true;
            if (_currentMenu == null)
            {
                _list = new List<ItemDTO>();
            }
            else
            {
                _list = await _itemRepo.GetItemsAsync(AppState.User.Brand.BrandId, _currentMenu.Id);
            }
            // Names are localized with AppState.Culture before sorting, so the order follows the
            // displayed text.
            ItemsList = _list.Select(x => new KeyedItem<int>
            {
                Id = x.ItemId,
                Name = Localizer.Localize(x.Names, AppState.Culture),
            })
            .OrderBy(x => x.Name)
            .ToList();
            // Re-renders with the new list. HandleShowAllOptionInList may then add the All entry
            // and re-render again.
            StateHasChanged();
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
        // Type is set first, so notifications from this component carry MenuItem.
        Type = ReportParamEnum.MenuItem;
        await InternalDataRefeshAsync();

    }
}
