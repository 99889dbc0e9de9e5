/*
 * Time zone entry with a string id, a name and a byte-sized sort index.
 */
namespace App_ConsoleDx.Models;

public class Timezone
{
    public string TimezoneId { get; set; }
    public string Name { get; set; }
    public byte SortIndex { get; set; }
}
