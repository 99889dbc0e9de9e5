/*
 * Wraps one permission id string for a feature's permission list.
 */
namespace App_ConsoleDx.Models;

public class FeaturePermission
{
    public string PermissionId { get; set; }
}
