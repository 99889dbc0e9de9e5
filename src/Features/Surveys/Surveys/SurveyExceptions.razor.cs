/*
 * Lets a survey editor pick an exception store hierarchy. The selection is written straight into
 * the bound survey model, and hierarchy filtering is handed to an enclosing incentives component
 * when one is cascaded.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using App_ConsoleDx.Features.StoreHierarchy;
using DevExpress.Blazor;
using App_ConsoleDx.Components;
using static App_ConsoleDx.Features.Surveys.Surveys.Surveys;

namespace App_ConsoleDx.Features.Surveys.Surveys;

[Authorize]
public partial class SurveyExceptions: LocalizedComponent
{
    [Inject] private AppStateService appState { get; set; } = null!;
    [Parameter] public List<StoreHierarchyDTO> StoreHierarchies { get; set; } = new List<StoreHierarchyDTO>();
    [Parameter] public SurveyEditModel Data { get; set; } = null!;
    [CascadingParameter] public SurveyIncentives? Incentives { get; set; }

    private void SelectedItemChanged(StoreHierarchyDTO exceptHier)
    {
        // Assigned before the null check, so a null selection still clears the model's exception
        // hierarchy, just without forcing a re-render.
        Data.ExceptionHierarchyObj = exceptHier;

        if (exceptHier == null) return;

        StateHasChanged();
    }

    private void FilterHierItems(List<TreeDataItem> ls)
    {
        // Does nothing when no ancestor cascades a SurveyIncentives.
        if (Incentives != null) Incentives.FilterBySurveyType();

    }
}
