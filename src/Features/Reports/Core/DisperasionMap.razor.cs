/*
 * Shows order locations on a map with one pin icon per weekday, and can add the selected store as
 * an extra marker. The render tree is fixed markup: a weekday legend and a full-size div with id
 * map, so all marker work happens after rendering through the imported script module. The first
 * render calls initMap with no markers. Each later render rebuilds the markers from the DelAreas
 * JSON, adds the store position from the repository when Store is set, and passes the whole list
 * to reloadMarkers. The shared InProgress flag is raised for each pass.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models.Reports;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model.Reports;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using TimeZoneConverter;

namespace App_ConsoleDx.Features.Reports.Core;

[Authorize]
public class DisperasionMap : ComponentBase
{
    /// <summary>
    /// Neither block depends on parameters or state, so the output is the same on every render and
    /// marker changes reach the page only through the script calls.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<div id=\"div_BO_RP_MAP_Pins\" class style=\"text-align:center; margin-top:10px;\"><img src=\"https://pos-content.example/content/system/pos/wd2.png\"> Monday&nbsp;&nbsp;\r\n    <img src=\"https://pos-content.example/content/system/pos/wd3.png\"> Tuesday&nbsp;&nbsp;\r\n    <img src=\"https://pos-content.example/content/system/pos/wd4.png\"> Wednesday&nbsp;&nbsp;\r\n    <img src=\"https://pos-content.example/content/system/pos/wd5.png\"> Thursday&nbsp;&nbsp;\r\n    <img src=\"https://pos-content.example/content/system/pos/wd6.png\"> Friday&nbsp;&nbsp;\r\n    <img src=\"https://pos-content.example/content/system/pos/wd7.png\"> Saturday&nbsp;&nbsp;\r\n    <img src=\"https://pos-content.example/content/system/pos/wd1.png\"> Sunday&nbsp;&nbsp;\r\n</div>\r\n<div id=\"map\" style=\"height:100%;width:100%;\"></div>\r\n\r\n");
        builder.AddMarkupContent(1, "<style>\r\n    .dx-icon-myicon {\r\n        background: url(data:image/png;base64,url) no-repeat\r\n    }\r\n</style>");
    }

    [Inject]
    IStringLocalizer<Resource> _localizer { get; set; }
    [Inject]
    private IConfiguration configuration { get; set; }

    [Inject]
    AppStateService appState { get; set; }

    [Inject]
    IJSRuntime JSRuntime { get; set; }

    [Inject]
    IStoreRepo _storeRepo { get; set; }

    [Parameter]
    public Reports.StoreDTOList Store { get; set; }
    [Parameter]
    public string DelAreas { get; set; }

    StorePosDTO _storePos { get; set; }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        appState.InProgress = true;

        var mapMarkers = new List<MapMarker>();

        //Get a reference to the javascript module
        var jsModule = await JSRuntime.InvokeAsync<IJSObjectReference>("import", "./js/disperasionMap.js");

        // On the first pass the marker list is still empty, so initMap receives the JSON text
        // "[]".
        if (firstRender)
        {
            //Call in the js function to init the map
            await jsModule.InvokeVoidAsync("initMap", JsonConvert.SerializeObject(mapMarkers));
        }
        else
        {
            var areas = new List<AreaDisperssionMap>();
            // A null or empty DelAreas leaves areas as an empty list, so at most the store marker
            // is sent.
            if (!string.IsNullOrEmpty(DelAreas))
            {
                areas = JsonConvert.DeserializeObject<List<AreaDisperssionMap>>(DelAreas);
            }
            foreach (var item in areas)
            {
                // The icon path is the configured ImageUrl with the weekday value and ".png"
                // appended: an ImageUrl of "base/" and a WeekDay of 4 give "base/4.png". The
                // tooltip joins the localized order label and the order id with a space.
                mapMarkers.Add(new MapMarker
                {
                    Location = new Location { Lat = item.Latitude, Lng = item.Longitude },
                    IconSrc = configuration["ImageUrl"] + item.WeekDay.ToString() + ".png",
                    ToolTip = new ToolTip { Text = $"{_localizer["DispersionMap_Marker_label_Order"]} {item.OrderId}" }
                });
            }
            if (Store is not null)
            {

                // Fetched again on every render after the first, keyed by the signed-in user's
                // brand and the selected store's key.
                _storePos = await _storeRepo.GetStorePosByKeyAsync(appState.User.Brand.BrandId, Store.StoreKey);
                // Inserted at index 0 so the store comes first in the list sent to the script. A
                // null LogoURL gives an empty icon source; otherwise the icon is ContentFolderUrl
                // followed by "/icon.png".
                mapMarkers.Insert(0, new MapMarker
                {
                    Location = new Location { Lat = _storePos.Latitude, Lng = _storePos.Longitude },
                    IconSrc = _storePos.LogoURL is not null ? _storePos.ContentFolderUrl + "/icon.png" : string.Empty,
                    ToolTip = new ToolTip { Text = _localizer["DispersionMap_Marker_label_Store"] }
                });
            }
            var data = JsonConvert.SerializeObject(mapMarkers);
            await jsModule.InvokeVoidAsync("reloadMarkers", data);
        }

        appState.InProgress = false;
    }
}
