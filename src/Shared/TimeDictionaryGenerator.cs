/*
 * Builds 24 entries, one for each whole hour of the day, keyed by TimeSpan and labelled in 12-hour
 * form, so 13 hours becomes "01:00 PM" under en-US.
 */
namespace App_ConsoleDx.Shared;

public static class TimeDictionaryGenerator
{
    public static Dictionary<TimeSpan, string> GetTimeDictionaryByHour()
    {
        Dictionary<TimeSpan, string> timeDictionary = new Dictionary<TimeSpan, string>();

        TimeSpan timeSpan = TimeSpan.FromHours(0); // Start at 12:00AM (00:00 in 24-hour format)

        for (int i = 0; i < 24; i++)
        {
            DateTime time = DateTime.Today.Add(timeSpan);
            timeDictionary.Add(timeSpan, time.ToString("hh\\:mm tt")); // 12-hour format

            timeSpan = timeSpan.Add(TimeSpan.FromHours(1));
        }

        return timeDictionary;
    }
}
