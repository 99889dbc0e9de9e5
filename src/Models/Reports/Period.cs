/*
 * Report period kinds are numbered from 1, so the default value 0 matches none of them.
 */
namespace App_ConsoleDx.Models.Reports
{
    public enum Period
    {
        Daily = 1,
        Weekly = 2,
        Monthly = 3,
        Accounting = 4,
        Quarter = 5,
        Yearly = 6,
        Periodically = 7,
        ToDate = 8,
        Empty = 9,
        Biweekly = 10,
        Semimonthly = 11,
        LastWeekX = 12
    }
}
