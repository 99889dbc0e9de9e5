/*
 * Enumerations for campaigns; aliases such as CountDays share a value with Custom, so the two
 * compare equal and cannot be told apart at runtime.
 */
using System.ComponentModel;

namespace Lib_Common.Shared.Model.Campaign;

public enum CampaignOrderCount
{
    Source,
    OneWeek,
    TwoWeeks,
    OneMonth,
    Custom,
    CountDays = Custom,
    Range,
    DaysRange,
    RangeDays = DaysRange
}

public enum CampaignStatus
{
    [Description("Active")]
    Active
}

public enum CampaignCommMethod
{
    [Description("Email")]
    Email,
    [Description("SMS")]
    SMS,
    [Description("Email and SMS")]
    EmailSMS
}

public enum CampaignCouponType
{
}
