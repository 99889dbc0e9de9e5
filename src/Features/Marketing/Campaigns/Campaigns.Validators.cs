/*
 * Partial Campaigns component code that sorts the campaign grid and defines the validation
 * attributes for the EditCampaign edit model. CustomGridSorter handles DevExpress custom-sort
 * callbacks per column, falling back on CustomSortForDeliverySchedule for mixed date and text
 * schedule strings. Each nested attribute casts the validated object to both EditCampaign and
 * IEditModel, and takes its localized messages from the host component's ResourceLocalizer. Most
 * attributes check a field only when a mode flag selects it, such as communication method,
 * OrderedInId or DeliveryConfigTypeId, and succeed otherwise.
 * DeliveryConfigSpecDateValidationAttribute reads the static _allStores and _timezones caches, so
 * those must be filled before a specific-date campaign is validated.
 */
using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Components.Abstract;
using System.Resources;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Shared.ResourceFiles;
using Lib_Common.Shared.Dto;
using System;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Features.Marketing.Campaigns;
using DevExpress.Blazor;
using App_ConsoleDx.Models;
using System.Security.Claims;
using TimeZoneConverter;
using Lib_Common.Shared.Model.Campaign;
using Microsoft.AspNetCore.Components.Forms;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.Schedule;
using App_ConsoleDx.Models.Marketing;

namespace App_ConsoleDx.Features.Marketing.Campaigns
{
    public partial class Campaigns : LocalizedComponent
    {
        /// <summary>
        /// Form state for the campaign editor; OnTreeClick passes it to ValidatorHelper so a single
        /// property can be revalidated.
        /// </summary>
        private EditContext _editContext;

        [Inject]
        private ICampaignRepo _campRepo { get; set; }

        [Inject]
        private IJSRuntime JSRuntime { get; set; }

        [Inject]
        private IStringLocalizer<Resource> _localizer { get; set; }

        [Inject]
        private ApiExceptionHandler apiExHandler { get; set; }

        [Inject]
        private IEmailTemplatesRepo _emailTempRepo { get; set; }

        [Inject]
        private IGeoRepo _geoRepo { get; set; }

        [Inject]
        private ICouponRepo _couponRepo { get; set; }

        private Dictionary<DayOfWeek, string> dayOfWeeks = new Dictionary<DayOfWeek, string>();
        private Dictionary<OrdinalNumber, string> ordinalNumbers = new Dictionary<OrdinalNumber, string>();
        private Dictionary<short, string> _days = DayDictionary.CreateDictionary(true);
        private Dictionary<TimeSpan, string> _delTime = TimeDictionaryGenerator.GetTimeDictionaryByHour();
        private Dictionary<int, string> _monthDict = MonthDictionary.GenerateMonthDictionary();
        private Dictionary<int, string> _dayDict = new Dictionary<int, string>();
        private List<string> _couponCodes = new();

        private List<CampaignPerformanceRun> _scheduleRuns { get; set; } = new();
        private List<CampaignPerformanceRun> _pastRuns { get; set; } = new();

        public Campaigns() { }

        /// <summary>
        /// Static, so all instances of the component share it, and the nested validation attributes
        /// can read it through Campaigns._allStores without a component instance.
        /// </summary>
        private static Dictionary<string, StoreDTO> _allStores = new Dictionary<string, StoreDTO>();
        /// <summary>
        /// Static timezone list shared like _allStores and read by the specific-date validator when
        /// it computes the store offset.
        /// </summary>
        private static List<Timezone> _timezones = new();

        /// <summary>
        /// Handles the grid's custom-sort event: it sets e.Result to a negative, zero or positive
        /// comparison of Value1 and Value2 for the column named by e.FieldName. Any column not
        /// listed reaches the default case and throws, so a new custom-sorted column needs its own
        /// case here.
        /// </summary>
        private void CustomGridSorter(GridCustomSortEventArgs e)
        {
            string propertyName = e.FieldName;
            object value1 = e.Value1;
            object value2 = e.Value2;

            switch (propertyName)
            {
                case "Name":
                case "CommunicationMethod":
                case "Coupon.DisplayName":
                case "Expiration":
                    // String.Compare with the null-conditional ToString sorts a null value before
                    // any non-null one instead of throwing.
                    e.Result = String.Compare(value1?.ToString(), value2?.ToString());
                    break;
                case "DeliveryScheduleStr":
                    // Schedule strings may be dates or free text, so they go to a comparer that
                    // puts parsable dates first.
                    e.Result = CustomSortForDeliverySchedule(value1.ToString(), value2.ToString());
                    break;
                case "NumberOfStores":
                    // The value is parsed from its string form, so any value whose text is an
                    // integer works, whatever its boxed type.
                    int store1 = int.Parse(value1.ToString());
                    int store2 = int.Parse(value2.ToString());
                    e.Result = store1.CompareTo(store2);
                    break;
                case "IsActive":
                    bool bool1 = (bool)value1;
                    bool bool2 = (bool)value2;
                    e.Result = bool1.CompareTo(bool2);
                    break;
                case "DeliveryTimeStr":
                    // Times are parsed with the exact 12-hour pattern in the invariant culture, so
                    // "02:30 PM" sorts after "11:00 AM", unlike a plain string comparison, where
                    // "02" comes first.
                    DateTime time1 = DateTime.ParseExact(value1.ToString(), "hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime time2 = DateTime.ParseExact(value2.ToString(), "hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
                    e.Result = time1.CompareTo(time2);
                    break;

                default:
                    throw new InvalidOperationException("Unexpected column: " + propertyName);
            }
            // Marking the event handled makes the grid use e.Result instead of its own comparison.
            e.Handled = true;
        }

        /// <summary>
        /// Orders two schedule strings: two parsable dates compare chronologically, a date always
        /// sorts before a non-date, and two non-dates compare ordinally, ignoring case. For
        /// example, a parsable date against a non-date string returns -1, whichever string reads
        /// lower.
        /// </summary>
        private int CustomSortForDeliverySchedule(string x, string y)
        {
            DateTime date1, date2;

            if (TryParseDate(x, out date1) && TryParseDate(y, out date2))
            {
                return date1.CompareTo(date2);
            }
            // Reached only when both strings did not parse, so if x parses then y is the non-date.
            if (TryParseDate(x, out date1))
            {
                return -1;
            }
            if (TryParseDate(y, out date2))
            {
                return 1;
            }
            return string.Compare(x, y, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Uses DateTime.TryParse with the current culture, so whether a schedule string counts as
        /// a date depends on the thread culture.
        /// </summary>
        private bool TryParseDate(string s, out DateTime date)
        {
            return DateTime.TryParse(s, out date);
        }

        /// <summary>
        /// Revalidates only the TreeDataItems property of _editCamp after a tree click, so its
        /// message updates without validating the whole form.
        /// </summary>
        private void OnTreeClick(List<TreeDataItem> list)
        {
            ValidatorHelper.ValidateSingleProperty<EditCampaign>(_editContext, _editCamp, camp => camp.TreeDataItems);
        }

        /// <summary>
        /// Checks the text-message field against the chosen communication methods: with email only
        /// it passes, with neither method it fails, and with text selected the message must be
        /// non-empty and at most 250 characters.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class TextMessageValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var comp = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;
                string textMessage = (string)value;

                /*
                 * If we aren't a text campaign, we either set to email, or throw error
                 * If we are a text campaign, check that fields are not empty
                 */
                if (!comp.IsText && comp.IsEmail)
                {
                    return ValidationResult.Success;
                }
                else if (!comp.IsText && !comp.IsEmail)
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_CampCommMethodReq"]}", new[] { validationContext.MemberName });
                }
                else
                {
                    if (string.IsNullOrEmpty(textMessage))
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_CampTxtMsgReq"]}", new[] { validationContext.MemberName });
                    }
                    else if (textMessage.Length > 250)
                    {
                        // A 250-character message passes and a 251-character one fails; null or
                        // empty input was already caught above.
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_TxtMsgLimit"]}", new[] { validationContext.MemberName });
                    }
                }
                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Validates the email template when email is a chosen communication method. In order, it
        /// needs a template, then at least one body, then no en-US body holding both coupon
        /// placeholders, and last a coupon-placeholder rule chosen from the coupon settings.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class EmailTemplateValidationAttribute : ValidationAttribute
        {
            /// <summary>
            /// Scans only en-US bodies and returns on the first offender. With shouldContain false,
            /// a body lacking the keyword fails with the keyword-required message. With
            /// shouldContain true, a body containing it fails with the configuration-required
            /// message. Bodies in other cultures are never checked, and a template with no en-US
            /// body passes.
            /// </summary>
            private static ValidationResult ValidateBodies(EditCampaign entity, string keyword, bool shouldContain, ValidationContext validationContext, IEditModel iModel)
            {
                foreach (EmailBodyDTO body in entity.EmailTemplate.Bodies.Where(x => x.GlobalCulture.CultureCode == "en-US"))
                {
                    bool containsKeyword = !string.IsNullOrEmpty(body.Json) && body.Json.Contains(keyword);
                    if (containsKeyword == shouldContain)
                    {
                        return new ValidationResult(
                            shouldContain
                                ? $"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_EmailTemplateConfigReq", body.GlobalCulture.Name, keyword]}"
                                : $"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_EmailTemplateKeywordReq", body.GlobalCulture.Name, keyword]}",
                            new[] { validationContext.MemberName });
                    }
                }
                // Null is the value of ValidationResult.Success, so callers treat this as a pass.
                return null; // No issues found in bodies.
            }

            /// <summary>
            /// A null or empty Bodies collection fails here, before the scanning helpers enumerate
            /// it.
            /// </summary>
            private static ValidationResult ValidateBodiesExist(EditCampaign entity, ValidationContext validationContext, IEditModel iModel)
            {
                if (entity.EmailTemplate.Bodies == null || !entity.EmailTemplate.Bodies.Any())
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_EmailTemplateBodyReq"]}", new[] { validationContext.MemberName });
                }

                return ValidationResult.Success;
            }

            private static ValidationResult CouponCodesKeywordsValidation(EditCampaign entity, ValidationContext validationContext, IEditModel iModel)
            {
                // Only en-US bodies are checked, and any one holding both placeholders rejects the
                // template.
                foreach (EmailBodyDTO body in entity.EmailTemplate.Bodies.Where(x => x.GlobalCulture.CultureCode == "en-US"))
                {
                    bool singleUseAdded = !string.IsNullOrEmpty(body.Json) && body.Json.Contains("{single_use_coupon_code}");
                    bool couponAdded = !string.IsNullOrEmpty(body.Json) && body.Json.Contains("{coupon_code}");

                    if (singleUseAdded && couponAdded)
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_BothCouponCodesProhibited"]}", new[] { validationContext.MemberName });
                    }
                }

                return ValidationResult.Success;
            }

            /// <summary>
            /// The comparisons against ValidationResult.Success below are reference checks against
            /// null, which the helpers return on a pass.
            /// </summary>
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var comp = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                // Communication method determines validation of the actual attribute
                if (!comp.IsText && !comp.IsEmail)
                {
                    // Unlike the other messages, this one is a literal string and is not
                    // localized.
                    return new ValidationResult("A Communication Method must be selected.", new[] { validationContext.MemberName });
                }
                else if (!comp.IsEmail)
                {
                    // Text-only campaigns skip every email template check.
                    return ValidationResult.Success;
                }

                // Sets validation for email bodies
                if (entity.EmailTemplate == null)
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_EmailTemplateReq"]}", new[] { validationContext.MemberName });
                }

                var bodiesValidation = ValidateBodiesExist(entity, validationContext, iModel);
                if (bodiesValidation != ValidationResult.Success)
                {
                    return bodiesValidation;
                }

                var couponCodesValidation = CouponCodesKeywordsValidation(entity, validationContext, iModel);
                if (couponCodesValidation != ValidationResult.Success)
                {
                    return couponCodesValidation;
                }

                string? keyword = null;
                bool shouldContain = false;

                // Sets determining variables to be used in the second validation
                if (entity.Coupon != null)
                {
                    keyword = entity.IsSingleUseCoupon ? "{single_use_coupon_code}" : entity.IsCouponCode ? "{coupon_code}" : null;
                    // If a coupon is chosen and that coupon is not a single use coupon 
                    // AND the coupon is not a coupon code 
                    // THEN you must include the general code keyword
                }
                else
                {
                    // With no coupon, shouldContain is true, so the chosen keyword is prohibited.
                    // For example, IsCouponCode true and IsSingleUseCoupon false picks
                    // "{single_use_coupon_code}", and any en-US body containing it fails.
                    shouldContain = true;
                    keyword = !entity.IsSingleUseCoupon ? "{single_use_coupon_code}" : !entity.IsCouponCode ? "{coupon_code}" : null;
                }

                // When neither coupon flag is set, or keyword came out null, control falls to
                // "{coupon_code}". With a coupon that placeholder is then required; without a
                // coupon it is prohibited.
                if (keyword != null && (entity.IsSingleUseCoupon || entity.IsCouponCode))
                {
                    return ValidateBodies(entity, keyword, shouldContain, validationContext, iModel);
                }
                else
                {
                    keyword = "{coupon_code}";
                    return ValidateBodies(entity, keyword, shouldContain, validationContext, iModel);
                }
            }
        }

        /// <summary>
        /// Applies only when OrderedInId is CountDays; DayCount must then lie in 1 to 365
        /// inclusive, so 0 or 366 fails.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DayCountValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.OrderedInId == CampaignOrderCount.CountDays)
                {
                    if ((entity.DayCount < 1) || entity.DayCount > 365)
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_NoOfDaysValidation"]}", new[] { validationContext.MemberName });
                    }
                    return ValidationResult.Success;
                }

                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// For RangeDays, both ends must lie in 1 to 365; a missing end counts as 0 and so fails.
        /// Their order is checked by DayRangeValidationAttribute.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DaysRangeBoundsValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.OrderedInId == CampaignOrderCount.RangeDays)
                {
                    int rangeStart = entity.DaysRangeStart.HasValue ? entity.DaysRangeStart.Value : 0;
                    int rangeEnd = entity.DaysRangeEnd.HasValue ? entity.DaysRangeEnd.Value : 0;
                    if ((rangeStart < 1) || rangeStart > 365 || (rangeEnd < 1 || rangeEnd > 365))
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_NoOfDaysValidation"]}", new[] { validationContext.MemberName });
                    }
                    return ValidationResult.Success;
                }

                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// For RangeDays, the start must be strictly less than the end: 10 to 10 fails, and two
        /// missing values (both 0) fail too. Bounds are left to DaysRangeBoundsValidationAttribute.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DayRangeValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.OrderedInId != CampaignOrderCount.RangeDays)
                {
                    return ValidationResult.Success;
                }

                int rangeStart = entity.DaysRangeStart.HasValue ? entity.DaysRangeStart.Value : 0;
                int rangeEnd = entity.DaysRangeEnd.HasValue ? entity.DaysRangeEnd.Value : 0;
                if (rangeStart >= rangeEnd)
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DaysRangeValidation"]}", new[] { validationContext.MemberName });
                }


                return ValidationResult.Success;

            }
        }

        [AttributeUsage(AttributeTargets.Property)]
        public class DeliveryTimeValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                // The key is the time of day and the value its display text, as in the
                // TimeSpan-keyed option dictionaries.
                KeyValuePair<TimeSpan, string> time = entity.DeliveryTimeKVP;

                // Only the default pair (zero key and null text) counts as unset, so a midnight
                // entry that has display text still passes.
                if (time.Equals(default(KeyValuePair<TimeSpan, string>)))
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryTimeReq"]}", new[] { validationContext.MemberName });
                }

                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// For specific-date delivery, a date is required, and the date plus delivery time must not
        /// lie before the current time in the offset derived from the selected stores' timezones.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DeliveryConfigSpecDateValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var comp = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.DeliveryConfigTypeId != DeliveryConfigIdEnum.Specific)
                {
                    return ValidationResult.Success;
                }

                if (entity.SpecObj.Date is null)
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliverySchedReq"]}", new[] { validationContext.MemberName });
                }

                // Reads the static store and timezone caches; a null offset skips the past-date
                // check, so only a missing date can fail then.
                TimeSpan? offset = Utils.GetMinimalOffsetByStoreTimezone(entity.TreeDataItems, Campaigns._allStores, Campaigns._timezones);

                if(offset.HasValue)
                {
                    // comp to now
                    DateTime? date = entity.SpecObj.Date + entity.DeliveryTimeKVP.Key;
                    // Adding the offset to UTC gives the current clock time at that offset. With
                    // an offset of -5h and UtcNow at 15:00, now is 10:00, so a delivery at 09:00
                    // on the same date fails.
                    DateTime now = DateTime.UtcNow.Add(offset.Value);

                    if(date < now)
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliverySchedPast"]}", new[] { validationContext.MemberName });
                    }
                }
                return ValidationResult.Success;

            }
        }

        /// <summary>
        /// For recurring delivery, both start and end dates are required; their order is not
        /// checked here.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DeliveryConfigRecDateValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
                {
                    return ValidationResult.Success;
                }

                if ((entity.RecObj.StartDate is null) || (entity.RecObj.EndDate is null))
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecDate"]}", new[] { validationContext.MemberName });
                }


                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// For recurring delivery, an occurrence type other than None must be chosen.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class DeliveryConfigEnumValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
                {
                    return ValidationResult.Success;
                }

                if (entity.OccurEnum == RecurrOccurencyEnum.None)
                {
                    return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_RecurringOptionReq"]}", new[] { validationContext.MemberName });
                }


                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// A recurring daily schedule needs its every-weekday radio choice made; the nullable field
        /// stays null until one is picked. Other occurrence types pass.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class RecurDailyRecRadioValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
                {
                    return ValidationResult.Success;
                }

                if (entity.OccurEnum == RecurrOccurencyEnum.Daily)
                {
                    if (entity._recurDailyIsEveryWeekDay == null)
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecRadio"]}", new[] { validationContext.MemberName });
                    }
                }


                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Same rule as the daily check, applied to the monthly radio choice; it shares the same
        /// message key.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class RecurMonthlyRecRadioValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
                {
                    return ValidationResult.Success;
                }

                if (entity.OccurEnum == RecurrOccurencyEnum.Monthly)
                {
                    if (entity._recurMonthlyIsSpecificDayOfMonth == null)
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecRadio"]}", new[] { validationContext.MemberName });
                    }
                }


                return ValidationResult.Success;
            }
        }

        /// <summary>
        /// Same rule again, for the yearly radio choice with the same message key; non-yearly
        /// occurrences pass.
        /// </summary>
        [AttributeUsage(AttributeTargets.Property)]
        public class RecurYearlyRecRadioValidationAttribute : ValidationAttribute
        {
            protected override ValidationResult IsValid(object value, ValidationContext validationContext)
            {
                var entity = (EditCampaign)validationContext.ObjectInstance;
                var iModel = (IEditModel)validationContext.ObjectInstance;

                if (entity.DeliveryConfigTypeId != DeliveryConfigIdEnum.Recurring)
                {
                    return ValidationResult.Success;
                }

                if (entity.OccurEnum == RecurrOccurencyEnum.Yearly)
                {
                    if (entity._recurYearlyIsSpecificDayOfYear == null)
                    {
                        return new ValidationResult($"{iModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_DeliveryConfigRecRadio"]}", new[] { validationContext.MemberName });
                    }
                }


                return ValidationResult.Success;
            }
        }
    }
}
