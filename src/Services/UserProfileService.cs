using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;

namespace App_ConsoleDx.Services;

/// <summary>
/// The signed-in user's profile, read once from the identity API.
/// </summary>
public class UserProfileService
{
    private readonly IUserProfileRepo _userProfileRepo;
    private User? _user;

    public UserProfileService(IUserProfileRepo userProfileRepo)
    {
        _userProfileRepo = userProfileRepo;
    }

    public async Task<User?> GetUserAsync() => _user ??= await _userProfileRepo.GetUserProfileAsync();
}
