/*
 * Region record with a string id, its country id, a name and an abbreviation.
 */
namespace App_ConsoleDx.Models;

public class Region
{
    public string RegionId { get; set; }
    public short CountryId { get; set; }
    public string Name { get; set; }
    public string Abbr { get; set; }
}
