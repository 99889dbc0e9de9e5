/*
 * Shows a campaign run's engagement figures in a popup, broken down either by store or by time
 * bucket as chosen by Mode. The parent binds IsVisible two-way and calls LoadDataAsync with the
 * campaign id, version, schedule and run date; only the list matching Mode is fetched, for the
 * current user's brand. Time rows are wrapped to add a localized bucket label, and ExportCSV
 * writes the grid that matches the given mode to CSV.
 */
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Extensions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Localization;
using Microsoft.AspNetCore.Components;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using App_ConsoleDx.Services;
using static App_ConsoleDx.Features.Marketing.Campaigns.Campaigns;

namespace App_ConsoleDx.Features.Marketing.Campaigns;

[Authorize]
public partial class PerformanceDetails
{

    #region Parameters
    [Parameter] public bool IsVisible { get; set; }
    [Parameter] public EventCallback<bool> IsVisibleChanged { get; set; }

    /// <summary>
    /// Mode picks the caption, which list LoadDataAsync fills and which grid ExportCSV exports by
    /// default.
    /// </summary>
    [Parameter] public DetailedPerformanceMode Mode { get; set; }

    #endregion

    #region Injection

    [Inject] ApiExceptionHandler apiExHandler { get; set; }

    [Inject] ICampaignRepo _campRepo { get; set; }

    [Inject] IStringLocalizer<Resource> _localizer { get; set; }

    [Inject] AppStateService appState { get; set; }

    #endregion

    #region Variables

    /// <summary>
    /// Only the list matching Mode is refreshed on load; the other keeps whatever it held before.
    /// </summary>
    List<CampaignRunEngagementStoreDTO> _storeBreakedown = new();
    List<CampaignRunEngagementTimeDTOExt> _timeBreakedown = new();
    /// <summary>
    /// Grid references used for export; while one is null, exporting that mode does nothing.
    /// </summary>
    DxGrid? _storeBreakedownGrid;
    DxGrid? _timeBreakedownGrid;

    #endregion

    string _getCaption()
    {
        return _localizer[Mode == DetailedPerformanceMode.dpmByStore ? "Campaign_StorePerformance_Report_Caption" : "Campaign_TimingPerformance_Report_Caption"];
    }

    void PopupShowing()
    {
        StateHasChanged();
    }

    /// <summary>
    /// Resets the flag locally and then raises the callback, so a parent using two-way binding also
    /// sees the popup as closed.
    /// </summary>
    async Task DoPopupCloseAsync()
    {
        IsVisible = false;
        await IsVisibleChanged.InvokeAsync(IsVisible);
        StateHasChanged();
    }

    async Task PopupClosed(PopupClosedEventArgs args)
    {
        await DoPopupCloseAsync();
    }

    async Task OnPopUpClosed()
    {
        await DoPopupCloseAsync();
    }

    /// <summary>
    /// Repeats the close steps of DoPopupCloseAsync inline rather than calling it.
    /// </summary>
    async Task ClosePopup(MouseEventArgs args)
    {
        IsVisible = false;
        await IsVisibleChanged.InvokeAsync(IsVisible);   
        StateHasChanged();
    }
   
    /// <summary>
    /// The two branches test the same Mode value, so at most one repository call runs per load.
    /// </summary>
    public async Task LoadDataAsync(int campId,int ver, DateTime scheduledOn,DateOnly ranOn )
    {
        try
        {
            appState.InProgress = true;
            if (Mode == DetailedPerformanceMode.dpmByStore)
            {
                _storeBreakedown = await _campRepo.GetPastRunsPerformanceByStoreAsync(appState.User.Brand.BrandId, campId, ver, scheduledOn, ranOn);
            }   
            if(Mode == DetailedPerformanceMode.dpmByTime)
            {
                var lst = await _campRepo.GetPastRunsPerformanceByTimeAsync(appState.User.Brand.BrandId, campId, ver, scheduledOn, ranOn);
                _timeBreakedown = lst.Select(x => new CampaignRunEngagementTimeDTOExt(x, _localizer)).ToList();
            }           
        }
        catch (ApiException e)
        {
            // Only ApiException is handed to the handler; any other exception propagates, though
            // the finally block still clears InProgress.
            apiExHandler.HandleApiException(e);
        }
        finally
        {
            appState.InProgress = false;
        }
    }

    /// <summary>
    /// Copies every metric from the repository row and adds TimeBucketStr, the localized text found
    /// by using the bucket's GetDescription result as the resource key.
    /// </summary>
    class CampaignRunEngagementTimeDTOExt : CampaignRunEngagementTimeDTO
    {
        public CampaignRunEngagementTimeDTOExt(CampaignRunEngagementTimeDTO x, IStringLocalizer<Resource> localizer)
        {
            TimeBucket = x.TimeBucket;
            Sent = x.Sent;
            Delivered = x.Delivered;
            Clicked = x.Clicked;
            Viewed = x.Viewed;
            Failed = x.Failed;
            Bounced = x.Bounced;
            Suppressed = x.Suppressed;
            Quarantined = x.Quarantined;
            FilteredSpam = x.FilteredSpam;
            Expanded = x.Expanded;
            CouponRedemptions = x.CouponRedemptions;
            CouponRedemptionAmount = x.CouponRedemptionAmount;
            Purchases = x.Purchases;
            PurchaseAmount = x.PurchaseAmount;
            Unsubscribes = x.Unsubscribes;
            ConversionRate = x.ConversionRate;
            AvgCheck = x.AvgCheck;
            OpenRate = x.OpenRate;
            Click2OpenRate = x.Click2OpenRate;
            CouponRedemptionRate = x.CouponRedemptionRate;
            ClickedThrough = x.ClickedThrough;
            UnsubscribeRate = x.UnsubscribeRate;
            Lost = x.Lost;
            NotDelivered = x.NotDelivered;
            TimeBucketStr = localizer[x.TimeBucket.GetDescription()];
        }

        public string TimeBucketStr { get; set; }
    }

    private async Task ExportCSV(DetailedPerformanceMode mode)
    {
        // Export uses the passed mode, not the component's Mode, so it can target either grid.
        var grd = mode == DetailedPerformanceMode.dpmByStore ? _storeBreakedownGrid : _timeBreakedownGrid;
        if(grd == null)
        {
            return;
        }
        // Exports all rows, not just selected ones, under a fixed name per breakdown type.
        await grd.ExportToCsvAsync(mode == DetailedPerformanceMode.dpmByStore ? "Campaign Store Breakdown Report" : "Campaign Timing Breakdown Report", new()
        {
            ExportSelectedRowsOnly = false
        });

    }
    
}
