    /*
     * Defines validation attributes, nested in the Campaigns component, that check the recurrence,
     * order-count and coupon fields of an EditCampaign form model. Each IsValid casts
     * validationContext.ObjectInstance to EditCampaign and to IEditModel. It then reads sibling
     * fields of that object rather than the value passed in; CouponExpirationValidationAttribute
     * is the one exception. Most recurrence checks pass at once unless DeliveryConfigTypeId is
     * Recurring and OccurEnum matches their frequency, so only the controls in use are checked.
     * Error text is looked up in the ResourceLocalizer of the Campaigns component given to
     * EditCampaign's constructor, so the model must be built with that component before validation
     * runs.
     */
    #region Using Directives
    using App_ConsoleDx.Components.Abstract;
    using App_ConsoleDx.Features.StoreHierarchy;
    using App_ConsoleDx.Models.Marketing;
    using App_ConsoleDx.Shared;
    using Lib_Common.Shared.Dto;
    using Lib_Common.Shared.Model.Campaign;
    using Lib_Common.Shared.Model.Schedule;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components;
    using System.ComponentModel.DataAnnotations;
    using System.Linq.Expressions;
    #endregion
    
    namespace App_ConsoleDx.Features.Marketing.Campaigns;
    
    public partial class Campaigns : LocalizedComponent
    {
          /// <summary>
          /// Guards the daily repeat interval. EditCampaign applies it to _recurDays, and
          /// AttributeUsage limits it to properties.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class RecurDailyDaysValidationAttribute : ValidationAttribute
          {
            /// <summary>
            /// The value argument is ignored; the check reads _recurDays from the model itself, so
            /// it sees the same state as the other recurrence attributes.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // The same object is viewed as IEditModel only to reach the host component for
              // localized messages; if ObjectInstance is not an EditCampaign, the cast on the
              // previous line throws InvalidCastException first.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel
    
              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Weekly, monthly and yearly settings pass here; sibling attributes check them.
              if (instance.OccurEnum == RecurrOccurencyEnum.Daily)
              {
                //if the day(s) only occur every business day then this validation is not needed
                if (instance._recurDailyIsEveryWeekDay == false) 
                { 
                  // The accepted range is 1 to 10000 inclusive: 0 fails, 10000 passes, 10001
                  // fails. The check only runs when the every-weekday flag is exactly false; a
                  // null flag compares unequal to false, so an unset radio skips it.
                  if (instance._recurDays <= 0 || instance._recurDays > 10000)
                  {
                    // The message key is resolved through the host component's localizer, and the
                    // error is tied to validationContext.MemberName so the form shows it beside
                    // the decorated field.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecDays"]), new[] { validationContext.MemberName });
                  }
                } 
              }
              // Reached for every non-daily setting, for the every-weekday option, and for
              // intervals in range.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Guards the monthly day number used when a specific day of the month is chosen, and
          /// reuses the daily message key.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class RecurMonthlyDaysValidationAttribute : ValidationAttribute
          {
            /// <summary>
            /// Reads _recurDaysMonthly from the model, not the passed value.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // The IEditModel view exists only for message lookup through GetHostComponent.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel
    
              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only monthly recurrences are checked; every other occurrence type passes.
              if (instance.OccurEnum == RecurrOccurencyEnum.Monthly)
              {
                //only applies when on a specific day of the month
                if (instance._recurMonthlyIsSpecificDayOfMonth == true) 
                { 
                  // The range is 1 to 10000 inclusive; it runs only when
                  // _recurMonthlyIsSpecificDayOfMonth is exactly true, so null or false skips it.
                  if (instance._recurDaysMonthly <= 0 || instance._recurDaysMonthly > 10000)
                  {
                    // The message shares the daily key, so both day-count errors show the same
                    // localized text.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecDays"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Success also covers the by-weekday monthly mode, which other attributes check.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Guards the weekly setup: the interval in weeks and at least one ticked weekday.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigRecWeeksValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Both failure cases below return early, so at most one weekly message is reported per
            /// pass.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign recWeekInstance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // recWeekInstance and instance refer to the same model object; either can be used
              // for reads.
              var instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only to get the localizer of the host component.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Unlike the daily and monthly checks, this does not depend on any radio flag.
              if (instance.OccurEnum == RecurrOccurencyEnum.Weekly)
              {
                // The weekly upper bound is exclusive: 9999 passes and 10000 fails. The other
                // intervals in this file accept 10000.
                if (recWeekInstance._recurWeeks <= 0 || recWeekInstance._recurWeeks >= 10000)
                {
                  // An interval error takes priority over the weekday check, which is never
                  // reached in that case.
                  return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecWeeks"]), new[] { validationContext.MemberName });
                }
                else if (!recWeekInstance._recurWeeklyDayCheckbox.Any(x => x.IsChecked))
                {
                  // Any returns false on an empty list, so no checkboxes, or none checked, both
                  // fail. EditCampaign starts _recurWeeklyDayCheckbox as an empty list, so it is
                  // not null unless set so.
                  return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecWeeksCb"]), new[] { validationContext.MemberName });
                }
              }
              // Non-weekly recurrences and complete weekly setups pass.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Guards the month interval used together with a specific day of the month.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigRecurMonthsValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _recurMonths from the model and ignores the value argument.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Needed only for the localized message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Other frequencies pass; only monthly recurrences are considered.
              if (instance.OccurEnum == RecurrOccurencyEnum.Monthly)
              {
                //only applies when on a specific day of the month
                if (instance._recurMonthlyIsSpecificDayOfMonth == true) 
                { 
                  // The range is 1 to 10000 inclusive, checked only when the specific-day flag is
                  // exactly true.
                  if (instance._recurMonths <= 0 || instance._recurMonths > 10000)
                  {
                    // Shares its message key with the by-weekday month interval check that
                    // follows.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecMonths"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Success includes the by-weekday monthly mode, which checks _recurMonthsSpecific
              // instead.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Counterpart of the previous attribute for the by-weekday monthly mode. One of the two
          /// runs when the flag is true or false, and neither runs when it is null.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigRecurMonthsSpecificValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _recurMonthsSpecific from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only to reach the host component's localizer.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only monthly recurrences reach the interval check.
              if (instance.OccurEnum == RecurrOccurencyEnum.Monthly)
              {
                //only applies when Not on a specific day of the month
                if (instance._recurMonthlyIsSpecificDayOfMonth == false) 
                { 
                  // The range is 1 to 10000 inclusive, applied only when
                  // _recurMonthlyIsSpecificDayOfMonth is exactly false.
                  if (instance._recurMonthsSpecific <= 0 || instance._recurMonthsSpecific > 10000)
                  {
                    // Same message key as the specific-day month interval.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecMonths"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Passes for other frequencies and for the specific-day monthly mode.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Guards the yearly interval for every yearly setup, whatever the specific-day-of-year
          /// flag holds.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigRecYearlyValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _recurYears through yearInstance; yearInstance and instance are the same
            /// object.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign yearInstance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              var instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for the message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Non-yearly recurrences skip the check.
              if (instance.OccurEnum == RecurrOccurencyEnum.Yearly)
              {
                // The range is 1 to 10000 inclusive, so 0 or a negative count fails.
                if (yearInstance._recurYears <= 0 || yearInstance._recurYears > 10000)
                {
                  // The error is reported under the decorated member's name.
                  return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecYears"]), new[] { validationContext.MemberName });
                }
              }
              // Success when yearly settings are in range or the recurrence is not yearly.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires an ordinal choice for the by-weekday monthly mode.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigOrdinalNumberMonthValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Works on the model's _ordinalNumberMonthKVP field rather than the value argument.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for localized messages.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel
    
              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only monthly recurrences are checked.
              if (instance.OccurEnum == RecurrOccurencyEnum.Monthly)
              {
                //false is when Not on a specific day of the month
                if (instance._recurMonthlyIsSpecificDayOfMonth == false) 
                { 
                  // A KeyValuePair counts as unselected only when both parts equal their defaults,
                  // meaning the zero OrdinalNumber and a null string. A pair with the zero key and
                  // non-null text passes.
                  if (instance._ordinalNumberMonthKVP.Equals(default(KeyValuePair<OrdinalNumber, string>)))
                  {
                    // Shares its message key with the yearly ordinal check.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigOrdinal"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Passes for the specific-day monthly mode and for other frequencies.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Same ordinal requirement for the by-weekday yearly mode.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigOrdinalNumberYearValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _ordinalNumberYearKVP from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for the message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only yearly recurrences reach the check.
              if (instance.OccurEnum == RecurrOccurencyEnum.Yearly)
              {
                //false is when Not on a specific day of the year
                if (instance._recurYearlyIsSpecificDayOfYear == false) 
                { 
                  // Runs only when _recurYearlyIsSpecificDayOfYear is exactly false; a default
                  // pair (zero key, null text) fails.
                  if (instance._ordinalNumberYearKVP.Equals(default(KeyValuePair<OrdinalNumber, string>)))
                  {
                    // Same message key as the monthly ordinal check.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigOrdinal"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Success for the specific-day yearly mode and other frequencies.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires a weekday choice for the by-weekday monthly mode.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigDayOfWeekMonthKVPValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _dayOfWeekMonthKVP from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only to reach the localizer.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Non-monthly recurrences pass.
              if (instance.OccurEnum == RecurrOccurencyEnum.Monthly)
              {
                //false is when Not on a specific day of the month
                if (instance._recurMonthlyIsSpecificDayOfMonth == false) 
                { 
                  // default(DayOfWeek) is Sunday, so only (Sunday, null) counts as unselected;
                  // (Sunday, "Sunday") passes.
                  if (instance._dayOfWeekMonthKVP.Equals(default(KeyValuePair<System.DayOfWeek, string>)))
                  {
                    // Shares its day-required message key with the other weekday and day checks.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigDayReq"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Success for the specific-day monthly mode and other frequencies.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires a weekday choice for the by-weekday yearly mode.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigDayOfWeekYearKVPValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _dayOfWeekYearKVP from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only yearly recurrences are checked.
              if (instance.OccurEnum == RecurrOccurencyEnum.Yearly)
              {
                //false is when Not on a specific day of the year
                if (instance._recurYearlyIsSpecificDayOfYear == false) 
                { 
                  // Applies when the specific-day-of-year flag is exactly false; the pair (Sunday,
                  // null) is treated as no selection.
                  if (instance._dayOfWeekYearKVP.Equals(default(KeyValuePair<System.DayOfWeek, string>)))
                  {
                    // Same day-required message key as the monthly weekday check.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigDayReq"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Passes in every other case.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires a month when a specific day of the year is chosen.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class RecurYearlyMonthKVPValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _monthKVP from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for the localized message.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Non-yearly recurrences skip the check.
              if (instance.OccurEnum == RecurrOccurencyEnum.Yearly)
              {
                //when on a specific day of the year
                if (instance._recurYearlyIsSpecificDayOfYear == true) 
                { 
                  // Runs only when _recurYearlyIsSpecificDayOfYear is exactly true; a pair of 0
                  // and null counts as no month chosen.
                  if (instance._monthKVP.Equals(default(KeyValuePair<int, string>)))
                  {
                    // Shares its message key with the by-weekday yearly month check.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigMonthReq"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Success for by-weekday yearly setups and other frequencies.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires a month for the by-weekday yearly mode, mirroring the previous attribute with
          /// the flag reversed.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class RecurYearlyMonthSpecificKVPValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _monthKVPSpecific from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only yearly recurrences reach the check.
              if (instance.OccurEnum == RecurrOccurencyEnum.Yearly)
              {
                //false is when Not on a specific day of the year
                if (instance._recurYearlyIsSpecificDayOfYear == false) 
                { 
                  // Applies when the flag is exactly false; the default pair (0, null) fails.
                  if (instance._monthKVPSpecific.Equals(default(KeyValuePair<int, string>)))
                  {
                    // Same month-required key as the specific-day month check.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigMonthReq"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Passes otherwise.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires a day number when a specific day of the year is chosen; together with the
          /// month check it makes both parts required.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class DeliveryConfigRecDayKVPValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads _dayKVP through instance; recDayKVPInstance points to the same object.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign recDayKVPInstance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              var instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only to get the localizer.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              //fetch the campaign Delivery Config type
              if (instance.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
              {
                //bail early for specific dates
                return ValidationResult.Success;
              }
    
              // Only yearly recurrences are checked.
              if (instance.OccurEnum == RecurrOccurencyEnum.Yearly)
              {
                //true is when on a specific day of the year
                if (instance._recurYearlyIsSpecificDayOfYear == true) 
                { 
                  // Runs only when the specific-day-of-year flag is exactly true; the pair (0,
                  // null) counts as no day chosen.
                  if (instance._dayKVP.Equals(default(KeyValuePair<int, string>)))
                  {
                    // Reuses the day-required message key.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigDayReq"]), new[] { validationContext.MemberName });
                  }
                }
              }
              // Success in every other case.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Checks the order-count source choice; it does not depend on the delivery
          /// configuration.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class OrderedInIdValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads IsOrderedIn and OrderedInId from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for the message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel
    
              // A null IsOrderedIn skips the check and passes.
              if (instance.IsOrderedIn != null)
              {
                  // Fails only when IsOrderedIn is true and OrderedInId is still
                  // CampaignOrderCount.Source; any other combination passes.
                  if (instance.IsOrderedIn == true 
                      && instance.OrderedInId == CampaignOrderCount.Source)
                      {
                        // The error is tied to the decorated member.
                        return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_OrderSourceReq"]), new[] { validationContext.MemberName });
                      }
              }
              // Reached when the flag is null, false, or set with a source other than Source.
              return ValidationResult.Success; //no problems with validation
            }
          }
    
          /// <summary>
          /// Requires both order-count dates when the Range option is selected.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class OrderedInRangeValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// Reads OrderedInId and the two dates from the model.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for the message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel

              // Only the Range option is checked, whatever IsOrderedIn holds.
              if (instance.OrderedInId == CampaignOrderCount.Range)
              {
                // Only checks that both dates are present; either one being null fails.
                if (instance.OrderInStartDate == null || instance.OrderInEndDate == null)
                {
                  // The message is resolved through the host component's localizer.
                  return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_OrderCountDateValidation"]), new[] { validationContext.MemberName });
                }
                else return ValidationResult.Success; //no problems with validation
              }
              // Any option other than Range passes.
              return ValidationResult.Success;
            }
          }
    
          /// <summary>
          /// Requires an expiration choice for a single-use coupon. This is the one attribute here
          /// that validates the passed value, namely the Days property.
          /// </summary>
          [AttributeUsage(AttributeTargets.Property)]
          public class CouponExpirationValidationAttribute : ValidationAttribute
          {
    
            /// <summary>
            /// value is the boxed Days pair handed in by the validation framework.
            /// </summary>
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
              //boilerplate code
              EditCampaign instance = (EditCampaign)validationContext.ObjectInstance; //EditCampaign
              // Used only for the message lookup.
              IEditModel editModelInstance = (IEditModel)validationContext.ObjectInstance; //IEditModel
              var valueTyping = (KeyValuePair<Int16, string>)value;

              // Only runs when IsSingleUseCoupon is true and a Coupon is set; otherwise expiration
              // is optional.
              if (instance.IsSingleUseCoupon == true && instance.Coupon != null)
              {
                // The boxed pair equals the default only when its key is 0 and its text is null,
                // so that case reads as no expiration chosen.
                if (value.Equals(default(KeyValuePair<Int16, string>)))
                  {
                    // The error is tied to the decorated member so it appears beside the
                    // expiration picker.
                    return new ValidationResult(string.Format(editModelInstance.GetHostComponent().ResourceLocalizer["ValidatorMsg_ExpirationDateReq"]), new[] { validationContext.MemberName });
                  }
              }
              // Passes when the coupon is not single-use, has no Coupon, or has a chosen
              // expiration.
              return ValidationResult.Success; //no problems with validation
            }
          }

    public partial class EditCampaign: App_ConsoleDx.Models.Marketing.Campaign, IEditModel
        {
    
            /// <summary>
            /// The host component whose ResourceLocalizer the attributes use for error text.
            /// </summary>
            public LocalizedComponent Component { get; }
            public LocalizedComponent GetHostComponent() => Component;
            /// <summary>
            /// The only constructor requires the Campaigns component, so every instance can resolve
            /// localized messages.
            /// </summary>
            public EditCampaign(Campaigns component) => Component = component;
    
            /// <summary>
            /// Returns true for every member name, so no field is exempt from validation.
            /// </summary>
            public bool IsValidationNeeded(string memberName)
            {
                return true;
            }
    
            /// <summary>
            /// Starts as an empty list rather than null.
            /// </summary>
            [Shared.ValidatorHelper.EnsureMinimumElements(1, ErrorMessage = "At least one store must be selected from the store hierarchy.")]
            public List<TreeDataItem> TreeDataItems { get; set; } = new();
    
            [BaseSelectedItemChosenValidation("ValidationMsg_AtLeastOneItemMustBeSelected_Interpolated", DisplayName = "Customer Type")]
            public List<CustomerType_ListItem> CustomerTypes { get; set; }
    
            [EmailTemplateValidationAttribute]
            public EmailTemplateDTO EmailTemplate { get; set; }
    
            /// <summary>
            /// The attribute receives this pair as its value and fails when it is still the default
            /// (0, null) for a single-use coupon.
            /// </summary>
            [CouponExpirationValidationAttribute]
            public KeyValuePair<Int16, string> Days { get; set; }
    
            [DeliveryTimeValidationAttribute]
            public KeyValuePair<TimeSpan, string> DeliveryTimeKVP { get; set; }
    
            [Required(ErrorMessage = "The Store Hierarchy must be selected.")]
            public StoreHierarchyDTO StoreHierDTO { get; set; }
    
            [DeliveryConfigSpecDateValidationAttribute]
            public DeliveryConfig_SpecificDate SpecObj { get; set; }
    
            [DeliveryConfigRecDateValidationAttribute]
            public DeliveryConfig_Recurring RecObj { get; set; }
    
            public bool IsEmail { get; set; }
            public bool IsText { get; set; }
    
            [DayCountValidationAttribute]
            public Int16 DayCount { get; set; }
    
            /// <summary>
            /// Nullable radio flag; the daily interval check runs only when it is exactly false.
            /// </summary>
            [RecurDailyRecRadioValidationAttribute]
            public bool? _recurDailyIsEveryWeekDay{ get; set; }
    
            /// <summary>
            /// Nullable flag that selects the monthly mode: true checks the day and month interval,
            /// false checks the ordinal, weekday and interval, and null skips both.
            /// </summary>
            [RecurMonthlyRecRadioValidationAttribute]
            public bool? _recurMonthlyIsSpecificDayOfMonth { get; set; }
    
            /// <summary>
            /// Nullable flag that selects the yearly mode: true requires month and day, false
            /// requires ordinal, weekday and month.
            /// </summary>
            [RecurYearlyRecRadioValidationAttribute]
            public bool? _recurYearlyIsSpecificDayOfYear{ get; set; }
    
            /// <summary>
            /// Must be 1 to 10000 when a daily recurrence is not limited to weekdays.
            /// </summary>
            [RecurDailyDaysValidationAttribute]
            public int _recurDays { get; set; }
    
            /// <summary>
            /// Starts empty; the weekly check fails until at least one entry has IsChecked set.
            /// </summary>
            public List<DayWeekCheckBox> _recurWeeklyDayCheckbox { get; set; } = new();
    
        }
    }
