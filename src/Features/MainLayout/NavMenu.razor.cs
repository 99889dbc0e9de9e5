/*
 * Builds the side bar navigation for the main layout. On initialization it awaits the menu item
 * list from the injected service and copies each item into a new AppMenuItem, localizing its
 * caption for the current culture. It then sorts the items by that localized caption and moves the
 * dashboards entry to the front. It also stores the executing assembly's informational version in
 * _version.
 */
using App_ConsoleDx.Services;
using App_ConsoleDx.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Authorization;
using DevExpress.Blazor;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Components.Abstract;
using Lib_Common.Shared;
using System.Reflection;

namespace App_ConsoleDx.Features.MainLayout;

[Authorize]
public partial class NavMenu: LocalizedComponent
{
    #region Inject

    [Inject] IReportRepo _reportRepo { get; set; } = default!;

    [Inject] private SideBarMenuItemsService sideBarMenuItemsProvider { get; set; } = default!;

    #endregion

    #region Parameters

    [Parameter] public string? StateCssClass { get; set; }

    #endregion

    #region Fields

    DxTreeView _menuTree = default!;
    /// <summary>
    /// Stays empty until OnInitializedAsync replaces it with the localized, sorted list.
    /// </summary>
    public List<AppMenuItem> _sideBarMenuItems = new();
    private List<AppMenuItem> _newSideBarItems = new();
    private string _version = string.Empty;

    #endregion

    #region Life Cycle Events

    protected override async Task OnInitializedAsync()
    {
        var sideBarMenuItems = await sideBarMenuItemsProvider.SideBarMenuItemsList;

        // Sorting happens after localization, so the order follows the translated captions rather
        // than the source text.
        _sideBarMenuItems = sideBarMenuItems
            .Select(x =>
            {
                return new AppMenuItem
                {
                    Id = x.Id,
                    Caption = Localizer.Localize(LocalizationHelper.GetLocalizedTexts(x.Caption), AppState.Culture),
                    IconUrl = x.IconUrl,
                    IconCss = x.IconCss,
                    ComponentUrl = x.ComponentUrl,
                    Expanded = x.Expanded,
                    ParentId = x.ParentId
                };
            })
            .OrderBy(x => x.Caption)
            .ToList();
        // The dashboards entry (Id "6") is pulled out of the alphabetical order and placed first.
        // If no item has that Id, the sorted order is left as is.
        var dashboards = _sideBarMenuItems.FirstOrDefault(x => x.Id == AppConsts.DASHBOARD_ID);

        if (dashboards != null)
        {
            // Remove followed by Insert(0) moves dashboards to index 0 and leaves the other items
            // in alphabetical order.
            _sideBarMenuItems.Remove(dashboards);
            _sideBarMenuItems.Insert(0, dashboards);
        }
        
        // The null-forgiving operator means a missing informational version attribute throws here
        // instead of leaving _version empty.
        _version = Assembly.GetExecutingAssembly().GetCustomAttribute<System.Reflection.AssemblyInformationalVersionAttribute>()!.InformationalVersion;
    }

    #endregion
}
