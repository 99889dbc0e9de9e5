/*
 * Country record with a numeric id, a name and two- and three-letter codes.
 */
namespace App_ConsoleDx.Models;

public class Country
{
    public short CountryId { get; set; }
    public string Name { get; set; }
    public string Alpha2 { get; set; }
    public string Alpha3 { get; set; }
}
