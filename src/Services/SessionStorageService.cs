namespace App_ConsoleDx.Services;

/// <summary>
/// Session flags of the console; while BrandsCollisionDetected is set, API errors are not shown.
/// </summary>
public class SessionStorageService
{
    public bool BrandsCollisionDetected { get; set; }
}
