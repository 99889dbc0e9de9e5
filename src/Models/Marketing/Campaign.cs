/*
 * Models a marketing campaign for both editing and listing. It holds the name, coupon and
 * expiration, store selection, ordered-in filters, delivery schedule, communication method, status
 * and text message. Custom validation attributes from the Campaigns feature guard several of these
 * fields. Computed properties turn the stored enums, times, expiration days and schedule config
 * into display strings. DeliveryScheduleStr only gives text when DeliveryConfigTypeId matches the
 * shape held in DeliveryConfig.
 */
using static App_ConsoleDx.Features.Marketing.Campaigns.Campaigns;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Email;
using Lib_Common.Shared.Extensions;
using Lib_Common.Shared.Model.Campaign;
using Lib_Common.Shared.Model.Coupon;
using Lib_Common.Shared.Model.Schedule;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.ComponentModel.DataAnnotations;

namespace App_ConsoleDx.Models.Marketing
{
    public class Campaign
    {
        public int? CampaignId { get; set; }

        public string? BrandId { get; set; }

        [Required(ErrorMessage = "The Campaign Name must be entered.")]
        [RegularExpression(@"^.{1,250}$", ErrorMessage = "The Name field must be shorter than 250 characters.")] public string? Name { get; set; }

        public int? CouponId { get; set; }
        public Coupon? Coupon { get; set; }

        public int? CouponExpiration { get; set; }  // some campaign has number of days to expire

        public string? HierarchyId { get; set; }
        public List<string>? StoreKeys { get; set; }

        public bool? IsOrderedIn { get; set; }

        [OrderedInIdValidationAttribute]
        public Lib_Common.Shared.Model.Campaign.CampaignOrderCount? OrderedInId { get; set; }
        public short? OrderedInLastDays { get; set; }


        public TimeSpan? DeliveryTime { get; set; }

        // Returns the description string.
        public string Status => CampaignStatus.GetDescription();

        /// <summary>
        /// Uses the description of the CommMethod enum value, in the same way Status uses
        /// CampaignStatus.
        /// </summary>
        public string CommunicationMethod => CommMethod.GetDescription();

        // Returns the count of selected stores.
        public string NumberOfStores => (StoreKeys?.Count ?? 0).ToString();

        /// <summary>
        /// Turns the expiry day count into text. Null gives null, 9999 gives "No Expiration", 1
        /// gives "1 day", and 30 gives "30 days".
        /// </summary>
        public string Expiration
        {
            get
            {
                if (CouponExpiration is null)
                {
                    return null;
                }
                if (CouponExpiration == 9999)
                {
                    return "No Expiration";
                }
                if (CouponExpiration == 1)
                {
                    return $"{CouponExpiration} day";
                }
                return $"{CouponExpiration} days";
            }
        }

        /// <summary>
        /// Adds the time of day to today's midnight so that it can be formatted as a clock time.
        /// For example, 14:30 becomes "02:30 PM", with the AM/PM designator taken from the current
        /// culture. When DeliveryTime is null the result is an empty string.
        /// </summary>
        public string DeliveryTimeStr
        {
            get
            {
                if (DeliveryTime.HasValue)
                {
                    var date = DateTime.Today.Add(DeliveryTime.Value);
                    return date.ToString("hh:mm tt");

                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// DeliveryConfig may hold a Newtonsoft JObject, when it was deserialized as a plain
        /// object, or an already typed config. Both branches read the same two shapes, chosen by
        /// DeliveryConfigTypeId. A specific date gives the short date, and a recurring schedule
        /// gives "Recurring " plus the occurrence description. Any other type id gives an empty
        /// string.
        /// </summary>
        public string DeliveryScheduleStr
        {
            get
            {
                if (DeliveryConfig == null)
                {
                    return string.Empty;
                }
                if (DeliveryConfig is JObject j)
                {
                    if (DeliveryConfigTypeId == DeliveryConfigIdEnum.SpecificDate)
                    {
                        var obj = j.ToObject<Lib_Common.Shared.Model.Schedule.DeliveryConfig_SpecificDate>();
                        return obj?.Date?.ToShortDateString() ?? string.Empty;
                    }
                    if (DeliveryConfigTypeId == DeliveryConfigIdEnum.Recurring)
                    {
                        var obj = j.ToObject<Lib_Common.Shared.Model.Schedule.DeliveryConfig_Recurring>();
                        return $"Recurring {obj?.Occurs.GetDescription()}";
                    }
                }
                else
                {
                    if (DeliveryConfigTypeId == DeliveryConfigIdEnum.SpecificDate)
                    {
                        // A config of a different type gives null here, so the result falls back
                        // to an empty string.
                        var obj = DeliveryConfig as Lib_Common.Shared.Model.Schedule.DeliveryConfig_SpecificDate;
                        return obj?.Date?.ToShortDateString() ?? string.Empty;
                    }
                    if (DeliveryConfigTypeId == DeliveryConfigIdEnum.Recurring)
                    {
                        var obj = DeliveryConfig as Lib_Common.Shared.Model.Schedule.DeliveryConfig_Recurring;
                        return $"Recurring {obj?.Occurs.GetDescription()}";
                    }
                }
                return string.Empty;
            }
        }

        public int? EmailTemplateId { get; set; }

        public bool IsActive { get; set; } = false;

        public DeliveryConfigIdEnum DeliveryConfigTypeId { get; set; }

        /// <summary>
        /// Its runtime type must match DeliveryConfigTypeId for DeliveryScheduleStr to produce
        /// text.
        /// </summary>
        public object? DeliveryConfig { get; set; }

        public CampaignCommMethod CommMethod { get; set; }

        public CampaignStatus CampaignStatus { get; set; }

        /// <summary>
        /// Both the start and the end of the day range carry the same pair of custom validators.
        /// </summary>
        [DaysRangeBoundsValidation]
        [DayRangeValidationAttribute]
        public short? DaysRangeStart { get; set; } = null;

        [DaysRangeBoundsValidation]
        [DayRangeValidationAttribute]
        public short? DaysRangeEnd { get; set; } = null;

        [TextMessageValidation]
        public string? TextMessage { get; set; }

        public string? CouponCode { get; set; }

        [OrderedInRangeValidation]
        public DateTime? OrderInStartDate { get; set; }

        [OrderedInRangeValidation]
        public DateTime? OrderInEndDate { get; set; }

        public EmailService EmailService { get; set; }

        /// <summary>
        /// Defaults to an empty array rather than null.
        /// </summary>
        public byte[]? CustomerTypesByte { get; set; } = Array.Empty<byte>();
    }
}
