/*
 * Holds one delivery run of a campaign together with its delivery counts, engagement rates and
 * sales results, for performance reporting. Lost and DeliveredDifferenceSent are computed from the
 * raw counts. The string properties return an empty string when their nullable source has no
 * value; otherwise they return the enum display name or a formatted clock time.
 */
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Extensions;
using Lib_Common.Shared.Model.Campaign;

namespace App_ConsoleDx.Models.Marketing
{
    public class CampaignPerformanceRun
    {
        public int CampaignId { get; set; }
        public int CampaignRunId { get; set; }
        public string BrandId { get; set; } = string.Empty;
        public string CampaignName { get; set; } = string.Empty;

        public int? CouponId { get; set; }
        public CampaignCouponType? CouponTypeId { get; set; }
        public DateTime? ScheduledDeliveryDate { get; set; }
        public TimeSpan? ScheduledDeliveryTime { get; set; }
        public CampaignCommMethod? CommunicationMethod { get; set; }
        public CampaignStatus? RunStatus { get; set; }
        public DateTime? PastDeliveryDate { get; set; }
        public TimeSpan? PastDeliveryTime { get; set; }
        public int Sent { get; set; }
        public int Delivered { get; set; }
        public int Bounced { get; set; }
        public int Suppressed { get; set; }
        public int Quarantined { get; set; }
        public int FilteredSpam { get; set; }
        public int Expanded { get; set; }
        public int Failed { get; set; }
        /// <summary>
        /// This is whatever Sent leaves unaccounted for after every other outcome. For example,
        /// Sent 100, Delivered 90, Bounced 5, Suppressed 2 and all others 0 gives 3. It goes
        /// negative if the outcome counts add up to more than Sent.
        /// </summary>
        public int Lost => Sent - Delivered - Bounced - Suppressed - Quarantined - FilteredSpam - Expanded - Failed;
        /// <summary>
        /// Unlike Lost, this counts every message that was sent but not delivered. With Sent 100
        /// and Delivered 90 it is 10, whether those messages bounced, were suppressed or simply
        /// went missing.
        /// </summary>
        public int DeliveredDifferenceSent => Sent - Delivered;
        public decimal Unsubscribe { get; set; }
        public double ClickThrough { get; set; }
        public decimal StoresByTotalPast { get; set; }
        public decimal CustomersByTotalPast { get; set; }
        public decimal CustomersByTotalScheduled { get; set; }
        public int ScheduledCustomers { get; set; }
        public int TotalCustomers { get; set; }
        public int ScheduledStores { get; set; }
        public int TotalStores { get; set; }
        public double OpenRate { get; set; }
        /// <summary>
        /// Checks HasValue first, so DisplayName is only called when a value exists. A null method
        /// shows as an empty cell.
        /// </summary>
        public string CommunicationMethodStr
        {
            get
            {
                if (!CommunicationMethod.HasValue)
                {
                    return string.Empty;
                }
                return CommunicationMethod.DisplayName();
            }
        }
        public string CouponTypeStr
        {
            get
            {
                if (!CouponTypeId.HasValue)
                {
                    return string.Empty;
                }
                return CouponTypeId.DisplayName();
            }
        }

        /// <summary>
        /// Formats the past delivery time by adding it to today's midnight. For example, 09:05
        /// becomes "09:05 AM".
        /// </summary>
        public string DeliveryTimePastStr
        {
            get
            {
                if (PastDeliveryTime.HasValue)
                {
                    var date = DateTime.Today.Add(PastDeliveryTime.Value);
                    return date.ToString("hh:mm tt");
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <summary>
        /// Works like DeliveryTimePastStr, but reads ScheduledDeliveryTime.
        /// </summary>
        public string DeliveryTimeSchedStr
        {
            get
            {
                if (ScheduledDeliveryTime.HasValue)
                {
                    var date = DateTime.Today.Add(ScheduledDeliveryTime.Value);
                    return date.ToString("hh:mm tt");
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        public string RunStatusStr
        {
            get
            {
                if (!RunStatus.HasValue)
                {
                    return string.Empty;
                }
                return RunStatus.DisplayName();
            }
        }

        /// <summary>
        /// The sales results start at zero, so a run with no recorded activity still shows numbers
        /// instead of blanks.
        /// </summary>
        public int PurchaseCount { get; set; } = 0;

        public decimal PurchaseAmount { get; set; } = 0;

        public int CouponRedemptionCount { get; set; } = 0;

        public decimal CouponRedemptionAmount { get; set; } = 0;

        public double ConversionRate { get; set; } = 0;

        public double AvgCheck { get; set; } = 0;

        public string? Timezone { get; set; }
        public Guid RowId { get; set; }
        public int ScheduleVer { get; set; }
        public DateOnly RunDate { get; set; }
    }
}
