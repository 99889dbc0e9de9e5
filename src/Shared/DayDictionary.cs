namespace App_ConsoleDx.Shared;

public static class DayDictionary
{
    /// <summary>
    /// Keys are 1 to 30. When hasExpire is true, 9999 is added first, so it comes first when the
    /// dictionary is enumerated.
    /// </summary>
    public static Dictionary<short, string> CreateDictionary(bool hasExpire = false)
    {
        var dict = new Dictionary<short, string>();

        // Add the special value for 9999 only if hasExpire is true
        if (hasExpire)
        {
            dict.Add(9999, "No Expiration");
        }

        // Generate 1 to 30 days
        for (short i = 1; i <= 30; i++)
        {
            if (i == 1)
            {
                dict[i] = $"{i} Day";
            }
            else
            {
                dict[i] = $"{i} Days";
            }            
        }

        return dict;
    }
}
