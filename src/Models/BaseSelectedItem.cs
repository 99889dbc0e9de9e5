/*
 * Abstract base that gives derived items a settable selection flag.
 */
namespace App_ConsoleDx.Models;

public abstract class BaseSelectedItem
{
    public bool IsSelected { get; set; }
}
