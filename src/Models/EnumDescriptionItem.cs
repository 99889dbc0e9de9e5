/*
 * Pairs a value of any type with its display text.
 */
namespace App_ConsoleDx.Models;

public class EnumDescriptionItem<T>
{
    public T Value { get; set; }
    public string Description { get; set; }
}
