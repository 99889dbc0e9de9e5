/*
 * Maps each day of a month in the current year to an ordinal label, so February gives 28 or 29
 * entries depending on leap year.
 */
namespace App_ConsoleDx.Shared;

public static class NumberList
{
    public static Dictionary<int, string> GenerateNumberDictionary(int month)
    {
        // Get the number of days in the given month
        int daysInMonth = DateTime.DaysInMonth(DateTime.Now.Year, month);
        Dictionary<int, string> numberDictionary = new Dictionary<int, string>();

        for (int day = 1; day <= daysInMonth; day++)
        {
            numberDictionary.Add(day, GetDayString(day));
        }

        return numberDictionary;
    }

    /// <summary>
    /// Only the listed days get st, nd or rd, so 11, 12 and 13 fall to the default and read 11th,
    /// 12th and 13th.
    /// </summary>
    private static string GetDayString(int day)
    {
        switch (day)
        {
            case 1:
            case 21:
            case 31:
                return $"{day}st";
            case 2:
            case 22:
                return $"{day}nd";
            case 3:
            case 23:
                return $"{day}rd";
            default:
                return $"{day}th";
        }
    }
}
