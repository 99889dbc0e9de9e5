// Stand-in for the brand's back end: the campaign endpoints of the Console API.
using Lib_Common.Error;
using Lib_Common.Shared.Dto;

namespace ConsoleServer;

public class CampaignsApi : IApiArea
{
    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        const string api = "/console/v1.0/campaign";
        IResult Missing() => Results.NotFound(new ErrorModelDTO { Message = "The campaign does not exist." });

        app.MapGet($"{api}/{{brandId}}", (string brandId) => db.Campaigns.Where(x => x.BrandId == brandId));
        app.MapGet($"{api}/{{brandId}}/{{id:int}}", (string brandId, int id) => db.FindCampaign(brandId, id) is { } c ? Results.Ok(c) : Missing());
        app.MapGet($"{api}/{{brandId}}/editdata", (string brandId) => new CampaignEditDataDTO { Coupons = db.Coupons, CustomerTypes = db.CustomerTypes });
        app.MapPost(api, (Campaign_CreateDTO c) => string.IsNullOrWhiteSpace(c.Name)
            ? Results.BadRequest(new ErrorModelDTO { Message = "The Campaign Name must be entered." }) : Results.Ok(db.AddCampaign(c)));
        app.MapPatch(api, (CampaignDTO c) => db.SaveCampaign(c) ? Results.NoContent() : Missing());
        app.MapDelete($"{api}/{{brandId}}/{{id:int}}", (string brandId, int id) =>
        {
            lock (db.Lock) return db.Campaigns.RemoveAll(x => x.BrandId == brandId && x.CampaignId == id) > 0 ? Results.NoContent() : Missing();
        });

        app.MapGet($"{api}/{{brandId}}/{{id:int}}/runs/scheduled", (string brandId, int id) => db.FindCampaign(brandId, id) is { } c
            ? Results.Ok(Db.CampaignRunTimes(c).Where(t => t > DateTime.Now).Take(100).Select(t => Run(db, c, t, false))) : Missing());
        app.MapGet($"{api}/{{brandId}}/{{id:int}}/runs/past", (string brandId, int id, DateOnly startDate, DateOnly endDate) => db.FindCampaign(brandId, id) is { } c
            ? Results.Ok(Db.CampaignRunTimes(c).Where(t => t <= DateTime.Now && DateOnly.FromDateTime(t) >= startDate && DateOnly.FromDateTime(t) <= endDate)
                .Select(t => Run(db, c, t, true))) : Missing());
        app.MapGet($"{api}/{{brandId}}/{{id:int}}/performance/store", (string brandId, int id, DateTime scheduledOn) => db.FindCampaign(brandId, id) is { } c
            ? Results.Ok(db.CampaignStoreRows(c, scheduledOn)) : Missing());
        // By time: one row per past run of the campaign up to the run asked for, in the time bucket of its delivery.
        app.MapGet($"{api}/{{brandId}}/{{id:int}}/performance/time", (string brandId, int id, DateTime scheduledOn) => db.FindCampaign(brandId, id) is { } c
            ? Results.Ok(Db.CampaignRunTimes(c).Where(t => t <= scheduledOn).Select(t =>
            {
                var rows = db.CampaignStoreRows(c, t);
                int Sum(Func<CampaignRunEngagementStoreDTO, int> f) => rows.Sum(f);
                int sent = Sum(x => x.Sent), delivered = Sum(x => x.Delivered), viewed = Sum(x => x.Viewed), clicked = Sum(x => x.Clicked), redeemed = Sum(x => x.CouponRedemptions);
                return new CampaignRunEngagementTimeDTO
                {
                    TimeBucket = t.Hour < 12 ? TimeBucket.Morning : t.Hour < 17 ? TimeBucket.Afternoon : t.Hour < 21 ? TimeBucket.Evening : TimeBucket.Night,
                    Sent = sent, Delivered = delivered, Viewed = viewed, Clicked = clicked, Failed = Sum(x => x.Failed), Bounced = Sum(x => x.Bounced),
                    Suppressed = Sum(x => x.Suppressed), FilteredSpam = Sum(x => x.FilteredSpam), NotDelivered = sent - delivered, Unsubscribes = Sum(x => x.Unsubscribes),
                    CouponRedemptions = redeemed, CouponRedemptionAmount = rows.Sum(x => x.CouponRedemptionAmount), Purchases = redeemed + clicked / 3,
                    PurchaseAmount = rows.Sum(x => x.CouponRedemptionAmount) + clicked / 3 * 18m, AvgCheck = redeemed > 0 ? 20.5m : 0,
                    OpenRate = Rate(viewed, delivered), Click2OpenRate = Rate(clicked, viewed), ClickedThrough = Rate(clicked, delivered),
                    CouponRedemptionRate = Rate(redeemed, delivered), ConversionRate = Rate(redeemed, sent), UnsubscribeRate = Rate(Sum(x => x.Unsubscribes), delivered),
                };
            })) : Missing());
    }

    static double Rate(int a, int b) => b == 0 ? 0 : (double)a / b;

    /// <summary>A run of the campaign (the app's CampaignPerformanceRun), its counts summed over the campaign's stores.</summary>
    static object Run(Db db, CampaignDTO c, DateTime at, bool past)
    {
        var rows = past ? db.CampaignStoreRows(c, at) : new();
        int sent = rows.Sum(x => x.Sent), delivered = rows.Sum(x => x.Delivered);
        return new
        {
            c.CampaignId, c.BrandId, CampaignName = c.Name, c.CouponId, CommunicationMethod = c.CommunicationMethod, RunStatus = c.Status,
            ScheduledDeliveryDate = at.Date, ScheduledDeliveryTime = at.TimeOfDay,
            PastDeliveryDate = past ? at.Date : (DateTime?)null, PastDeliveryTime = past ? at.TimeOfDay : (TimeSpan?)null,
            Sent = sent, Delivered = delivered, Bounced = rows.Sum(x => x.Bounced), Suppressed = rows.Sum(x => x.Suppressed), FilteredSpam = rows.Sum(x => x.FilteredSpam),
            Failed = rows.Sum(x => x.Failed), OpenRate = Rate(rows.Sum(x => x.Viewed), delivered), ClickThrough = Rate(rows.Sum(x => x.Clicked), delivered),
            ScheduledStores = c.Stores.Count, TotalStores = c.Stores.Count, ScheduleVer = db.CampaignVersions.GetValueOrDefault(c.CampaignId!.Value),
            RunDate = DateOnly.FromDateTime(at), RowId = Guid.NewGuid(),
        };
    }
}
