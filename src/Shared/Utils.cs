using System.Collections;

using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;

using Lib_Common.Shared.Dto;

using TimeZoneConverter;

namespace App_ConsoleDx.Shared;

public static class Utils
{
    public static bool IsList(object? o)
    {
        if (o == null) return false;
        // True only for List<T>. Arrays and other IList types return false.
        return o is IList &&
               o.GetType().IsGenericType &&
               o.GetType().GetGenericTypeDefinition().IsAssignableFrom(typeof(List<>));
    }

    /// <summary>
    /// Returns the current UTC offset of the time zone with the highest SortIndex among the
    /// selected stores. Returns null when any input is empty or no zone matches.
    /// </summary>
    public static TimeSpan? GetMinimalOffsetByStoreTimezone(List<TreeDataItem>? selectedStores, Dictionary<string, StoreDTO>? allStores, List<Timezone>? timezones)
    {
        if (selectedStores == null || !selectedStores.Any() || allStores == null || !allStores.Any() || timezones == null || !timezones.Any())
        {
            return null;
        }

        // Stores hash set
        HashSet<string> storeIds = new HashSet<string>(selectedStores.Where(x => x.ObjectType == ObjectType.Store).Select(x => x.Id));

        // Store's timezones acquired by store ID 
        HashSet<string> storeTimeZones = new HashSet<string>(allStores.Where(x => storeIds.Contains(x.Key)).Select(x => x.Value.TimeZone));

        // Get the related TimeZones
        var filtered = timezones.Where(x => storeTimeZones.Contains(x.TimezoneId)).ToList();

        if (!filtered.Any())
        {
            return null;
        }

        // Find out the latest timezone based on SortIndex(order desc, and find the first one)
        var latestStoreTimezone = filtered.OrderByDescending(x => x.SortIndex).FirstOrDefault();

        // Convert Windows timezone id to IANA timezone id
        var ianaTimezoneId = TZConvert.WindowsToIana(latestStoreTimezone!.TimezoneId);

        // Find the TimeZone instance by id
        var latestTZInfo = TimeZoneInfo.FindSystemTimeZoneById(ianaTimezoneId);

        // Get offset relative to UTC
        return latestTZInfo.GetUtcOffset(DateTime.UtcNow);
    }
}
