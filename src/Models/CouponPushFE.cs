/*
 * Coupon push record that adds display helpers to the typed push DTO: a null-safe destination
 * store count, status text, localized coupon texts and actual dates shown only for activations.
 */
namespace App_ConsoleDx.Models;

using System;
using System.Linq;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Extensions;


public class CouponPushFE : PushTypedDTO<CouponPushMeta, CouponPushInfo>
{
    /// <summary>
    /// Gives 0 when the destination list is null; otherwise it enumerates the list on each read.
    /// </summary>
    public int StoresCount { get { return (DestinationStoresList == null) ? 0 : DestinationStoresList.Count(); } }

    public string StatusStr { get { return Status.GetDescription(); } }
    public string LocalizedCouponName { get; set; }
    public string LocalizedCouponDescription { get; set; }
    public DateTime? GetActStartDate
    {
        get
        {
            // Gives null when Data, its Object or the Coupon is missing, or when ActivationStatus
            // is not Add; otherwise it returns the pushed StartDate. GetActEndDate does the same
            // for EndDate.
            return (Data?.Object?.Coupon == null) ? null :
                                (   //  Only for Activating, show Actual Start Date.
                                    (Data.Object.ActivationStatus is BoolAttribAction.Add) ? Data.Object.StartDate : null
                                );
        }
    }

    public DateTime? GetActEndDate
    {
        get
        {
            return (Data?.Object?.Coupon == null) ? null :
                                (   //  Only for Activating, show Actual End Date.
                                    (Data.Object.ActivationStatus is BoolAttribAction.Add) ? Data.Object.EndDate : null
                                );
        }
    }
}
