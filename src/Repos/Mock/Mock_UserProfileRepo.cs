/*
 * Builds the signed-in user's profile from the in-memory UsersStore, keyed by the "sub" claim of
 * the current access token. GetUserProfileAsync resolves the token through a fresh DI scope, loads
 * one fixed brand from IBrandRepo and flattens the user's role permissions into a list of distinct
 * names. SaveUserProfileAsync edits the matching stored UserDTO in place, and the password change
 * reports success for any input without touching data.
 */
using App_ConsoleDx.Auth;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Identity.Dto;
using Microsoft.Extensions.DependencyInjection;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_UserProfileRepo : IUserProfileRepo
    {
        private readonly IBrandRepo _brandRepo;
        /// <summary>
        /// Kept so the token provider is resolved from a new scope on each call rather than once at
        /// construction.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        private readonly UsersStore _usersStore;

        public Mock_UserProfileRepo(IBrandRepo brandRepo, IServiceProvider serviceProvider, UsersStore usersStore)
        {
            _brandRepo = brandRepo;
            _serviceProvider = serviceProvider;
            _usersStore = usersStore;
        }

        /// <summary>
        /// Yields the subject claim of the current access token, or null when no token is obtained
        /// or any step throws; the catch turns every failure into null, so callers never see an
        /// exception from here.
        /// </summary>
        private async Task<string> GetUserId()
        {
            try
            {
                // Disposing the scope when the method returns ends the lifetime of any scoped
                // services resolved through it.
                using var scope = _serviceProvider.CreateScope();

                var tokenProvider = scope.ServiceProvider.GetRequiredService<Microsoft.AspNetCore.Components.WebAssembly.Authentication.IAccessTokenProvider>();

                if (tokenProvider is null)
                    return null;

                var result = await tokenProvider.RequestAccessToken();

                // TryGetToken is false when the token request did not produce a token, so no
                // subject can be read.
                if (!result.TryGetToken(out var token))
                    return null;

                return TokenHelper.GetClaim(token, "sub")?.ToString();
            }
            catch
            {
                return null;
            }
        }

        public async Task<User?> GetUserProfileAsync()
        {
            var sub = await GetUserId();

            // No subject means no signed-in user, so null is returned before the brand or user
            // lookups run.
            if (sub is null)
                return null;

            // The brand id is a constant, so every profile gets the same brand whoever is signed
            // in.
            var brand = await _brandRepo.GetBrandByIdAsync("2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b");

            var userDTO = _usersStore.Users.Where(x => x.Id == sub)
                .FirstOrDefault();

            var pList = new List<string>();

            // Collects every permission of every role, so a permission granted by two roles is
            // added twice; roles giving [A, B] and [B, C] produce [A, B, B, C], which Distinct
            // below reduces to [A, B, C].
            userDTO.Roles.ForEach(x => 
                x.RolePermissions.ForEach(y =>
                {
                    pList.Add(y.Permission.PermissionName);
                }));

            var user = new User()
            {
                Id = userDTO.Id,
                FirstName = userDTO.FirstName,
                LastName = userDTO.LastName,
                Email = userDTO.Email,
                UserName = userDTO.UserName,
                PhoneNumber = userDTO.PhoneNumber,
                Brand = brand,
                Permissions = pList.Distinct().ToList()
            };

            // The User is complete before the delay; the continuation only hands it back after 500
            // ms.
            return await Task.Delay(500)
                .ContinueWith(x => user);
        }

        public Task<bool> SaveUserProfileAsync(User user)
        {
            var userDTO = _usersStore.Users.Where(x => x.Id == user.Id)
                .FirstOrDefault();

            if (userDTO is null)
            {
                return Task.Delay(150)
                    .ContinueWith(x => false);
            }

            // Edits the stored UserDTO object itself, so later reads from UsersStore see the new
            // values; Id and UserName are left as stored.
            userDTO.FirstName = user.FirstName;
            userDTO.LastName = user.LastName;
            userDTO.Email = user.Email;
            userDTO.PhoneNumber = user.PhoneNumber;

            return Task.Delay(150)
                .ContinueWith(x => true);
        }

        /// <summary>
        /// The arguments are not read; every call resolves to true after 200 ms.
        /// </summary>
        public Task<bool> ChangeUserProfilePasswordAsync(User user, string oldPassword, string newPassword)
        {
            return Task.Delay(200)
                .ContinueWith(x => true);
        }
    }
}
