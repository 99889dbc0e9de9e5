// Stand-in for the brand's back end: campaigns, their runs (from each campaign's schedule) and the
// runs' performance, computed from what was posted (stores, customer types, coupon, run time).
using System.Text.Json;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Schedule;

namespace ConsoleServer;

public partial class Db
{
    public readonly List<CampaignDTO> Campaigns = new();

    /// <summary>Schedule version of each campaign (campaign id -> version), raised on every save.</summary>
    public readonly Dictionary<int, int> CampaignVersions = new();

    public readonly List<CustomerTypeDTO> CustomerTypes = new[] { "New", "Returning", "Loyalty member" }
        .Select((n, i) => new CustomerTypeDTO { CustomerTypeId = (byte)(i + 1), Names = new() { new LocalizedText { LanguageCode = "en-US", Text = n } } }).ToList();

    public CampaignDTO AddCampaign(Campaign_CreateDTO c)
    {
        var node = JsonSerializer.SerializeToNode(c, JsonSerializerOptions.Web)!.AsObject();
        node.Remove("customerTypes");
        var dto = node.Deserialize<CampaignDTO>(JsonSerializerOptions.Web)!;
        dto.CustomerTypes = CustomerTypes.Where(x => c.CustomerTypes.Contains(x.CustomerTypeId))
            .Select(x => new CampaignCustomerTypeDTO { CustomerTypeId = x.CustomerTypeId, Names = x.Names }).ToList();
        lock (Lock)
        {
            dto.CampaignId = Campaigns.Select(x => x.CampaignId ?? 0).DefaultIfEmpty().Max() + 1;
            Campaigns.Add(dto);
            CampaignVersions[dto.CampaignId.Value] = 1;
        }
        return dto;
    }

    public bool SaveCampaign(CampaignDTO c)
    {
        lock (Lock)
        {
            var i = Campaigns.FindIndex(x => x.CampaignId == c.CampaignId && x.BrandId == c.BrandId);
            if (i < 0) return false;
            Campaigns[i] = c;
            CampaignVersions[c.CampaignId!.Value]++;
            return true;
        }
    }

    public CampaignDTO? FindCampaign(string brandId, int id) => Campaigns.FirstOrDefault(x => x.BrandId == brandId && x.CampaignId == id);

    /// <summary>The delivery times of the campaign's schedule: its date, or each matching day from start to end.</summary>
    public static IEnumerable<DateTime> CampaignRunTimes(CampaignDTO c)
    {
        var time = c.DeliveryTime ?? TimeSpan.Zero;
        if (c.DeliveryConfig is not JsonElement cfg) yield break;
        if (c.DeliveryConfigTypeId == DeliveryConfigIdEnum.SpecificDate)
        {
            if (cfg.Deserialize<DeliveryConfig_SpecificDate>(JsonSerializerOptions.Web)?.Date is { } date) yield return date.Date + time;
            yield break;
        }
        var r = cfg.Deserialize<DeliveryConfig_Recurring>(JsonSerializerOptions.Web);
        if (r?.StartDate == null || r.EndDate == null) yield break;
        var start = r.StartDate.Value.Date;
        for (var d = start; d <= r.EndDate.Value.Date && d < start.AddYears(3); d = d.AddDays(1))
            if (RecursOn(r, start, d)) yield return d + time;
    }

    static bool RecursOn(DeliveryConfig_Recurring r, DateTime start, DateTime d)
    {
        int Every(int? n) => Math.Max(1, n ?? 1);
        var months = (d.Year - start.Year) * 12 + d.Month - start.Month;
        switch (r.Occurs)
        {
            case RecurrOccurencyEnum.Daily when r.RecurrecyDaily is { } x:
                return x.IsEveryWeekDay == true ? d.DayOfWeek is not (DayOfWeek.Saturday or DayOfWeek.Sunday) : (d - start).Days % Every(x.EveryDays) == 0;
            case RecurrOccurencyEnum.Weekly when r.RecurrecyWeekly is { } x:
                return (d.AddDays(-(int)d.DayOfWeek) - start.AddDays(-(int)start.DayOfWeek)).Days / 7 % Every(x.EveryWeeks) == 0 && x.DaysOfWeek.Contains(d.DayOfWeek);
            case RecurrOccurencyEnum.Monthly when r.RecurrecyMonthly is { } x:
                return x.IsSpecificDayOfMonth == true ? d.Day == x.Specific_Day && months % Every(x.Specific_Month) == 0
                    : x.Calc_Day != null && months % Every(x.Calc_Day.Calc_NumberOfMonths) == 0 && IsNth(d, x.Calc_Day.OrdinalNumber, x.Calc_Day.Calc_DayOfWeek);
            case RecurrOccurencyEnum.Yearly when r.RecurrecyYearly is { } x:
                return (d.Year - start.Year) % Every(x.EveryYears) == 0 && (x.IsSpecificDayOfYear == true ? d.Month == x.Specific_Month && d.Day == x.Specific_Day
                    : x.Calc_Day != null && d.Month == x.Calc_Day.Month && IsNth(d, x.Calc_Day.OrdinalNumber, x.Calc_Day.Calc_DayOfWeek));
        }
        return false;
    }

    static bool IsNth(DateTime d, OrdinalNumber n, DayOfWeek day) =>
        d.DayOfWeek == day && (n == OrdinalNumber.Last ? d.AddDays(7).Month != d.Month : (d.Day - 1) / 7 + 1 == (int)n);

    /// <summary>One row per store of the campaign for the run at the given time.</summary>
    public List<CampaignRunEngagementStoreDTO> CampaignStoreRows(CampaignDTO c, DateTime at) => c.Stores.Select(key =>
    {
        var store = Stores.FirstOrDefault(s => s.StoreKey == key);
        var h = $"{c.CampaignId}|{key}|{at:s}".Aggregate(17, (a, ch) => unchecked(a * 31 + ch)) & 0x7fffffff;
        var sent = 40 + c.CustomerTypes.Count * 15 + h % 40;
        int bounced = sent / 25, failed = h % 3, suppressed = h % 2, spam = h % 4 == 0 ? 1 : 0;
        var delivered = sent - bounced - failed - suppressed - spam;
        var viewed = delivered * (40 + h % 30) / 100;
        var clicked = viewed * (20 + h % 20) / 100;
        var redeemed = c.CouponId != null ? clicked / 2 : 0;
        var unsub = h % 5 == 0 ? 1 : 0;
        return new CampaignRunEngagementStoreDTO
        {
            StoreCode = store?.StoreCode ?? key, StoreName = store?.Name ?? key, Date = at.Date, StartTime = at, EndTime = at.AddMinutes(30 + h % 60),
            Sent = sent, Delivered = delivered, Viewed = viewed, Clicked = clicked, Failed = failed, Bounced = bounced, Suppressed = suppressed,
            FilteredSpam = spam, NotDelivered = sent - delivered, Unsubscribes = unsub, CouponRedemptions = redeemed,
            CouponRedemptionAmount = redeemed * 12.5m, AvgCheck = redeemed > 0 ? 20.5m : 0,
            OpenRate = Rate(viewed, delivered), Click2OpenRate = Rate(clicked, viewed), ClickedThrough = Rate(clicked, delivered),
            CouponRedemptionRate = Rate(redeemed, delivered), ConversionRate = Rate(redeemed, sent), UnsubscribeRate = Rate(unsub, delivered),
        };
    }).ToList();

    static double Rate(int a, int b) => b == 0 ? 0 : (double)a / b;
}
