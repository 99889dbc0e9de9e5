/*
 * Abstract base that holds only a Name string.
 */
namespace App_ConsoleDx.Models;

public abstract class NamedItem
{
    public string Name { get; set; }
}
