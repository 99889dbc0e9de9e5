using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Shared;

namespace App_ConsoleDx.Services;

/// <summary>
/// The signed-in user, the culture and the shell's state, shared by every page.
/// </summary>
public class AppStateService
{
    private readonly UserProfileService _userProfileService;
    private readonly ICultureRepo _cultureRepo;
    private bool _inProgress = true;

    public AppStateService(UserProfileService userProfileService, ICultureRepo cultureRepo)
    {
        _userProfileService = userProfileService;
        _cultureRepo = cultureRepo;
    }

    public User User { get; set; }

    public App_ConsoleDx.Features.MainLayout.MainLayout MainLayout { get; set; }

    public string Culture { get; set; } = AppConsts.DEFAULT_CULTURE;

    public List<Culture> Cultures { get; private set; } = new();

    /// <summary>
    /// The layout shows its load indicator while this is true, so a change re-renders it.
    /// </summary>
    public bool InProgress
    {
        get => _inProgress;
        set
        {
            _inProgress = value;
            MainLayout?.StateChanged();
        }
    }

    /// <summary>
    /// Loads the signed-in user and the brand's cultures; before sign-in it leaves User null.
    /// </summary>
    public async Task InitService()
    {
        if (User != null) return;
        User = await _userProfileService.GetUserAsync();
        if (User?.Brand != null)
            Cultures = await _cultureRepo.GetCulturesAsync(User.Brand.BrandId) ?? new();
    }

    public bool UserHasPermissionByCode(string permCode) => MainLayout.UserHasPermissionByCode(permCode);
}
