/*
 * Holds the coupon edit model's extra properties, helper types and enums, and the property-level
 * validation attributes for the coupon management component. On submit, ValidateOnSubmit first
 * checks coupon codes through the code-setting child component. If an active coupon needs new or
 * changed codes, it shows a localized popup and stops there; otherwise it asks the validation
 * popup to validate the grid edit form. Form validation then runs the attributes below. Each one
 * casts the validated object to both PushCoupon and IEditModel and reads flags from Data.Object,
 * so it works only on PushCoupon properties. Error text comes from the host component's resource
 * localizer.
 */
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.DataPush;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Options;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using App_ConsoleDx.Features.MenuManagement.Coupons;
using Microsoft.Extensions.Localization;
using static App_ConsoleDx.Features.MenuManagement.Coupons.CouponManagement;

namespace App_ConsoleDx.Features.MenuManagement.Coupons;

public partial class CouponManagement
{

    public partial class PushCoupon : CouponPushFE, IEditModel
    {
        /// <summary>
        /// Required only while ActivationStatus is Inactive; any other status leaves a null end
        /// date valid.
        /// </summary>
        [EndDateValidation]
        public DateTime? ActivateEndDate { get; set; }
        /// <summary>
        /// Defaults to btNone, whose underlying value is 0.
        /// </summary>
        public BTValidDays SelectedBtDay { get; set; } = BTValidDays.btNone;
        public bool IsSelectAll {  get; set; }     
    }

    // ENUMS FOR CONVENIENCE
    public enum BTValidDays : short
    {
        /// <summary>
        /// Each underlying value is a day count, for example btTwoWk is 14. The Description text is
        /// the label for that choice.
        /// </summary>
        [Description("None")]
        btNone = 0,

        [Description("One Week")]
        btOneWk = 7,

        [Description("Two Weeks")]
        btTwoWk = 14,

        [Description("Three Weeks")]
        btThreeWk = 21,
    }

    // OBJECT CLASSES FOR CONVENIENCE
    public class DayOfWeekObj
    {
        public DayOfWeek Day { get; set; }
        public bool IsChecked { get; set; }
    }

    public class TimeSpanObj
    {
        public long? StartMinute { get; set; }
        public long? EndMinute { get; set; }
        public int? MinMinute { get; set; }
        public int? MaxMinute { get; set; }
    }

    public class OrderTypeListObj 
    {
        public int OrderTypeId { get; set; }
        public int OrderTypeSubId { get; set; }
        public string LocalizedText { get; set; }
        public bool IsChecked { get; set; }
    }

    // Delegates
    public delegate List<CouponCode> GetActiveCodesDelegate(List<CouponChannel> couponChannels);
    public delegate Task ValidateSubmitDelegate();
    public delegate void GetSearchTable();
    /// <summary>
    /// Code checks run before form validation, so a code problem shows its popup without any field
    /// errors also appearing.
    /// </summary>
    private async Task ValidateOnSubmit()
    {
        // With no code-setting component reference, this method does nothing, and the form is not
        // validated either.
        if (_setCouponCodesRef != null)
        {
            var codeCheckResult = _setCouponCodesRef.CheckStatus(_couponChannelsLists);
            // A ModifyCodes result blocks submit only when the coupon is being set Active; for any
            // other status the method goes on to form validation.
            if (codeCheckResult == SetCouponCodes.ErrorType.ModifyCodes && _pushCoupon.Data?.Object?.ActivationStatus == BoolAttribAction.Active)
            {
                _customValidStr = _localizer["ValidatorMsg_CouponMgmModifyCodesReq"];
                _isCustomValidPopupOpen = true;
                // StateHasChanged makes the component re-render so the open popup appears. The
                // return skips form validation.
                StateHasChanged();
                return;
            }
            // Same as the check above, but for a NoCodes result, with its own message.
            if (codeCheckResult == SetCouponCodes.ErrorType.NoCodes && _pushCoupon.Data?.Object?.ActivationStatus == BoolAttribAction.Active)
            {
                _customValidStr = _localizer["ValidatorMsg_CouponMgmCodesReq"];
                _isCustomValidPopupOpen = true;
                StateHasChanged();
                return;
            }
            // Both the popup reference and its grid edit form context must exist, or validation is
            // skipped.
            if (_validationPopupRef != null && _validationPopupRef.GridEditFormContext != null)
                await _validationPopupRef.ValidateFormAsync(_validationPopupRef.GridEditFormContext.EditContext);
        }
    }


    //MODEL LEVEL VALIDATORS
    [AttributeUsage(AttributeTargets.Property)]
    public class StartDateValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            // Both casts throw InvalidCastException if the attribute is put on a type that is not
            // a PushCoupon.
            var model = (PushCoupon)validationContext.ObjectInstance;
            var modelEdit = (IEditModel)validationContext.ObjectInstance;

            // A start date is required only for Inactive status; all other statuses pass at once.
            if (model.Data.Object.ActivationStatus == BoolAttribAction.Inactive)
            {
                if (!model.ActivateStartDate.HasValue)
                    return new ValidationResult(
                   string.Format(modelEdit.GetHostComponent().ResourceLocalizer["ValidatorMsg_StartDateReq"]),
                   new[] { validationContext.MemberName });

            }

            return ValidationResult.Success;
        }

    }
    [AttributeUsage(AttributeTargets.Property)]
    public class EndDateValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            // Works like the start-date check, but tests ActivateEndDate.
            var model = (PushCoupon)validationContext.ObjectInstance;
            var modelEdit = (IEditModel)validationContext.ObjectInstance;

            if (model.Data.Object.ActivationStatus == BoolAttribAction.Inactive)
            {
                if (!model.ActivateEndDate.HasValue)
                    return new ValidationResult(
                   string.Format(modelEdit.GetHostComponent().ResourceLocalizer["ValidatorMsg_EndDateReq"]),
                   new[] { validationContext.MemberName });

            }

            return ValidationResult.Success;
        }

    }
    [AttributeUsage(AttributeTargets.Property)]
    public class DoNotModifyValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            var model = (PushCoupon)validationContext.ObjectInstance;
            var modelEdit = (IEditModel)validationContext.ObjectInstance;

            // Fails only when both ActivationStatus and BackOfficeVisibility are DoNotModify. If
            // either has a real action, the property passes. The error is reported against
            // whichever property carries this attribute.
            if (model.Data.Object.ActivationStatus == BoolAttribAction.DoNotModify && model.Data.Object.BackOfficeVisibility == BoolAttribAction.DoNotModify)
            {
                return new ValidationResult(
               string.Format(modelEdit.GetHostComponent().ResourceLocalizer["ValidatorMsg_DoNotModify"]),
               new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }

    }

    [AttributeUsage(AttributeTargets.Property)]
    public class CheckBoxRequiredValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            var model = (PushCoupon)validationContext.ObjectInstance;
            var modelEdit = (IEditModel)validationContext.ObjectInstance;

            // Example: Inactive status with all five flags false gives the one-checkbox error. If
            // any flag is true, the order-type check runs next.
            if (!model.Data.Object.IsRequired 
                && !model.Data.Object.IsOfferedInStore
                && !model.Data.Object.IsOfferedOnline
                && !model.Data.Object.IsBoxTopper
                && !model.Data.Object.IsAutoApply
                && model.Data.Object.ActivationStatus == BoolAttribAction.Inactive
                )
            {

                return new ValidationResult(
                    string.Format(modelEdit.GetHostComponent().ResourceLocalizer["ValidatorMsg_OneCoupCBReq"]),
                    new[] { validationContext.MemberName });
            }

            // Runs only when the first check passes, so at most one message comes back per call.
            // All returns true on an empty OrderTypes, so an empty list with Inactive status
            // fails. "!= true" treats every entry that is not checked as unchecked.
            if(model.OrderTypes.All(x => x.IsChecked != true) && model.Data.Object.ActivationStatus == BoolAttribAction.Inactive)
            {
                return new ValidationResult(
                    string.Format(modelEdit.GetHostComponent().ResourceLocalizer["ValidatorMsg_OneOrderTypeReq"]),
                    new[] { validationContext.MemberName });
            }
            return ValidationResult.Success;
        }

    }
    [AttributeUsage(AttributeTargets.Property)]
    public class TimeSensitiveOptionRequiredValidationAttribute : ValidationAttribute
    {
        protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
        {
            var model = (PushCoupon)validationContext.ObjectInstance;
            var modelEdit = (IEditModel)validationContext.ObjectInstance;

            // Unlike the other attributes, this one also applies when the status is DefaultValue.
            if (model.Data.Object.ActivationStatus is BoolAttribAction.Inactive or BoolAttribAction.DefaultValue)
            {
                if (model.Data.Object.IsTimeSensitive)
                {
                    // The check is made on each entry's Key. As with the order types, an empty
                    // TimeSensitiveOptions makes All true, so a time-sensitive coupon with no
                    // options fails.
                    if (model.TimeSensitiveOptions.All(x => x.Key.IsChecked != true))
                    {
                        return new ValidationResult(
                        string.Format(modelEdit.GetHostComponent().ResourceLocalizer["ValidatorMsg_TimeSensitiveOptionRequired"]),
                        new[] { validationContext.MemberName });
                    }

                }
            }


            return ValidationResult.Success;
        }

    }
}
