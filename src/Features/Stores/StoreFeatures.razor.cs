/*
 * Holds the store features shown by a component, with a string localizer injected for resource
 * text. The list defaults to empty when no parent supplies a value.
 */
using System.Collections.Generic;

using App_ConsoleDx.Shared.ResourceFiles;

using Lib_Common.Shared.Model;

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;

namespace App_ConsoleDx.Features.Stores;

[Authorize]
public partial class StoreFeatures : ComponentBase
{
    #region Injects

    [Inject]
    private IStringLocalizer<Resource> localizer { get; set; }

    #endregion

    [Parameter]
    public List<StoreFeature> StoreFeaturesList { get; set; } = new List<StoreFeature>();
}
