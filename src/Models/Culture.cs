/*
 * Culture entry with its code, name, right-to-left flag, direction text and sort index.
 */
namespace App_ConsoleDx.Models;

public class Culture
{
    public string CultureCode { get; set; }
    public string Name { get; set; }
    public bool RightToLeft { get; set; }
    public int SortingIndex { get; set; }
    public string Direction { get; set; }
}
