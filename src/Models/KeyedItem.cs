/*
 * Adds an Id of any type to the inherited Name.
 */
namespace App_ConsoleDx.Models;

public class KeyedItem<T> : NamedItem
{
    public T Id { get; set; }
}
