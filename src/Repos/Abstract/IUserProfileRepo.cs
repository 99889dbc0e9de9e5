/*
 * The user profile is loaded without any id argument and saved asynchronously. Changing the
 * password requires both the old and the new password.
 */
using App_ConsoleDx.Models;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Dto;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    public interface IUserProfileRepo
    {
        Task<User> GetUserProfileAsync();
        Task<bool> SaveUserProfileAsync(User user);
        Task<bool> ChangeUserProfilePasswordAsync(User user, string oldPassword, string newPassword);
    }
}
