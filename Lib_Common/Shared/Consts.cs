namespace Lib_Common.Shared;

public static class Consts
{
    public static readonly Dictionary<string, string> CloudToPOSCultureMap = new()
    {
        { "en-US", "en-us" },
        { "es-MX", "sp-mx" }
    };

    public static readonly Dictionary<string, string> POSToCloudCultureMap =
        CloudToPOSCultureMap.ToDictionary(x => x.Value, x => x.Key);
}
