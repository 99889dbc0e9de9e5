/*
 * Shared lookup tables: culture code maps in both directions, plus fixed survey email template id
 * sets.
 */
namespace Lib_Common.Shared;

public static class Consts
{
    public static readonly Dictionary<string, string> CloudToPOSCultureMap = new()
    {
        { "en-US", "en-us" },
        { "es-MX", "sp-mx" }
    };

    /// <summary>
    /// Built by inverting the map above, so it depends on that field being initialized first in
    /// textual order; duplicate values would make ToDictionary throw during type initialization.
    /// </summary>
    public static readonly Dictionary<string, string> POSToCloudCultureMap =
        CloudToPOSCultureMap.ToDictionary(x => x.Value, x => x.Key);

    public static readonly int[] SURVEY_INVITE_TEMPLATE_IDS = { 1 };
    public static readonly int[] SURVEY_REMINDER_TEMPLATE_IDS = { 2 };
    public static readonly int[] SURVEY_COMPLETION_TEMPLATE_IDS = { 3 };
}
