/*
 * Holds one menu entry: caption, icon address or CSS class, component address, optional expanded
 * flag and parent entry id.
 */
namespace App_ConsoleDx.Models;

public class AppMenuItem
{
    public string Id { get; set; }
    public string Caption { get; set; }
    public string IconUrl { get; set; }
    public string IconCss { get; set; }
    public string ComponentUrl { get; set; }
    public bool? Expanded { get; set; }
    public string ParentId { get; set; }
}
