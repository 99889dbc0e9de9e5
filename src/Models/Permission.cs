/*
 * Permission record with id, name and an admin-access-only flag.
 */
namespace App_ConsoleDx.Models;

public class Permission
{
    public string Id { get; set; }
    public string PermissionName { get; set; }
    public bool AdminAccessOnly { get; set; }
}
