/*
 * Declares model types nested in the Campaigns component. EditCampaign extends Campaign with
 * recurrence, coupon and email-service fields that an edit form can bind to. DayWeekCheckBox pairs
 * a weekday with a checked flag. DetailedPerformanceMode names a by-store mode and a by-time mode.
 */
using Lib_Common.Shared;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Model.Schedule;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Email;
using Blazor.Cropper;
using System.Web;
using App_ConsoleDx.Models.Marketing;
using Microsoft.Extensions.Options;

namespace App_ConsoleDx.Features.Marketing.Campaigns
{
    public partial class Campaigns : LocalizedComponent
    {
        public partial class EditCampaign : Campaign, IEditModel
        {
            /// <summary>
            /// Each recurrence field below carries its own custom validation attribute, so the
            /// rules for that field live in the attribute's class rather than in this model.
            /// </summary>
            [RecurMonthlyDaysValidation]
            public int _recurDaysMonthly { get; set; }
            
            [DeliveryConfigRecWeeksValidation]
            public int _recurWeeks { get; set; }
            
            [DeliveryConfigRecurMonthsValidation]
            public int _recurMonths { get; set; }
            
            [DeliveryConfigRecurMonthsSpecificValidation]
            public int _recurMonthsSpecific { get; set; }
            
            [DeliveryConfigRecYearlyValidation]
            public int _recurYears { get; set; }
            
            [DeliveryConfigEnumValidation]
            public RecurrOccurencyEnum OccurEnum { get; set; }
            
            /// <summary>
            /// Selections are kept as key-value pairs, holding the chosen key (an OrdinalNumber,
            /// DayOfWeek or int) together with a string.
            /// </summary>
            [DeliveryConfigOrdinalNumberMonthValidation]
            public KeyValuePair<OrdinalNumber, string> _ordinalNumberMonthKVP { get; set; }
            
            [DeliveryConfigDayOfWeekMonthKVPValidation]
            public KeyValuePair<DayOfWeek, string> _dayOfWeekMonthKVP { get; set; }
            
            [DeliveryConfigOrdinalNumberYearValidation]
            public KeyValuePair<OrdinalNumber, string> _ordinalNumberYearKVP { get; set; }
            
            [DeliveryConfigDayOfWeekYearKVPValidation]
            public KeyValuePair<DayOfWeek, string> _dayOfWeekYearKVP { get; set; }

            [RecurYearlyMonthKVPValidation]
            public KeyValuePair<int, string> _monthKVP { get; set; }

            [RecurYearlyMonthSpecificKVPValidation]
            public KeyValuePair<int, string> _monthKVPSpecific { get; set; }

            [DeliveryConfigRecDayKVPValidation]
            public KeyValuePair<int, string> _dayKVP { get; set; }

            /// <summary>
            /// These two flags have no validation attribute, unlike the recurrence fields above.
            /// </summary>
            public bool IsSingleUseCoupon { get; set; }
            public bool IsCouponCode { get; set; }
            
            /// <summary>
            /// Follows the same key-value form as the selections above, pairing an EmailService
            /// value with a string.
            /// </summary>
            public KeyValuePair<EmailService, string> EmailServiceObj { get; set; }
        }

        /// <summary>
        /// Holds checkbox state for one day, so a collection of these can record which weekdays are
        /// selected.
        /// </summary>
        public class DayWeekCheckBox
        {
            public bool IsChecked { get; set; }

            public DayOfWeek Day { get; set; }
          
        }
        /// <summary>
        /// The two members are named for a store-based mode and a time-based mode.
        /// </summary>
        public enum DetailedPerformanceMode
        {
            dpmByStore,
            dpmByTime
        }
    }
}
