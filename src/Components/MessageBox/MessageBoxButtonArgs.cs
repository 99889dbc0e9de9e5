/*
 * Describes one message box button: its caption, two style flags and a callback.
 */
using Microsoft.AspNetCore.Components;

namespace App_ConsoleDx.Components.MessageBox;

public class MessageBoxButtonArgs
{
    public string Caption { get; set; }
    public bool IsPrimary { get; set; }
    public bool IsSubmit { get; set; }
    public EventCallback Callback { get; set; }
}
