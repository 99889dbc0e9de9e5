/*
 * Describes when a delivery happens: either on one SpecificDate or on a Recurring schedule between
 * StartDate and EndDate. Occurs names which of the four recurrence objects is meant; nothing here
 * prevents the others from being set. Monthly and yearly rules either give a fixed day or compute
 * one from an ordinal and a weekday, such as the Last Friday.
 */
using System.ComponentModel;

namespace Lib_Common.Shared.Model.Schedule;

/// <summary>
/// SpecificDate is 1 and Recurring 2, so a default of 0 matches neither.
/// </summary>
public enum DeliveryConfigIdEnum
{
    SpecificDate = 1,
    Specific = SpecificDate,
    Recurring
}

public enum RecurrOccurencyEnum
{
    /// <summary>
    /// None is 0, the default, so an unset Occurs names no recurrence.
    /// </summary>
    None,
    [Description("Daily")]
    Daily,
    Recur_Daily = Daily,
    [Description("Weekly")]
    Weekly,
    Recur_Weekly = Weekly,
    [Description("Monthly")]
    Monthly,
    Recur_Monthly = Monthly,
    [Description("Yearly")]
    Yearly,
    Recur_Yearly = Yearly
}

public enum OrdinalNumber
{
    /// <summary>
    /// Ordinals start at 1, so a default OrdinalNumber of 0 has no named member.
    /// </summary>
    [Description("First")]
    First = 1,
    [Description("Second")]
    Second,
    [Description("Third")]
    Third,
    [Description("Fourth")]
    Fourth,
    [Description("Last")]
    Last
}

public class DeliveryConfig_SpecificDate
{
    public DateTime? Date { get; set; }
}

public class DeliveryConfig_Recurring
{
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public RecurrOccurencyEnum Occurs { get; set; }
    public RecurrecyDaily RecurrecyDaily { get; set; }
    public RecurrecyWeekly RecurrecyWeekly { get; set; }
    public RecurrecyMonthly RecurrecyMonthly { get; set; }
    public RecurrecyYearly RecurrecyYearly { get; set; }
}

public class RecurrecyDaily
{
    public int? EveryDays { get; set; }
    public bool? IsEveryWeekDay { get; set; }
}

public class RecurrecyWeekly
{
    public int? EveryWeeks { get; set; }
    /// <summary>
    /// DaysOfWeek starts as an empty array rather than null.
    /// </summary>
    public DayOfWeek[] DaysOfWeek { get; set; } = Array.Empty<DayOfWeek>();
}

public class RecurrecyMonthly
{
    public bool? IsSpecificDayOfMonth { get; set; }
    public int? Specific_Day { get; set; }
    public int? Specific_Month { get; set; }
    public Recurrency_DaysMonthly Calc_Day { get; set; }
}

public class Recurrency_DaysMonthly
{
    public OrdinalNumber OrdinalNumber { get; set; }
    public DayOfWeek Calc_DayOfWeek { get; set; }
    public int Calc_NumberOfMonths { get; set; }
}

public class RecurrecyYearly
{
    public int? EveryYears { get; set; }
    public bool? IsSpecificDayOfYear { get; set; }
    public int? Specific_Day { get; set; }
    public int? Specific_Month { get; set; }
    public Recurrency_DaysYearly Calc_Day { get; set; }
}

public class Recurrency_DaysYearly
{
    public int Month { get; set; }
    public OrdinalNumber OrdinalNumber { get; set; }
    public DayOfWeek Calc_DayOfWeek { get; set; }
}
