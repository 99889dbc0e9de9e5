/*
 * Maps months 1 to 12 to full month names in the current culture, such as 1 to "January" under
 * en-US.
 */
namespace App_ConsoleDx.Shared;

public static class MonthDictionary
{
    public static Dictionary<int, string> GenerateMonthDictionary()
    {
        var dict = new Dictionary<int, string>();

        for (int month = 1; month <= 12; month++)
        {
            var datetime = new DateTime(DateTime.Now.Year, month, 1);

            dict.Add(month, datetime.ToString("MMMM"));
        }

        return dict;
    }
}
