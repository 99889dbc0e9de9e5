/*
 * Adds two private DateTime fields to the partial CouponManagement component, as state that its
 * other partial declarations can read and set.
 */
using App_ConsoleDx.Components.Abstract;
using DevExpress.Blazor;
using Lib_Common.Shared.DataPush;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using TimeZoneConverter;
using static App_ConsoleDx.Features.MenuManagement.Coupons.CouponManagement;
using App_ConsoleDx.Shared.ResourceFiles;
using Lib_Common.Shared;

namespace App_ConsoleDx.Features.MenuManagement.Coupons;

[Authorize]
public partial class CouponManagement : LocalizedComponent
{
    /// <summary>
    /// No initializer is given, so this holds DateTime.MinValue until some code assigns it.
    /// </summary>
    private DateTime _posStartDate;
    /// <summary>
    /// Like the start field, this defaults to DateTime.MinValue while unassigned.
    /// </summary>
    private DateTime _posEndDate;
}
