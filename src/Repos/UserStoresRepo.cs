/*
 * Reads and saves store-to-users and user-to-stores assignments through BaseRepo's helpers.
 * Because the constructor leaves isIdentity false, the calls go to the console API. Each path is
 * built from the key or id on the argument object, and saves post that same object back as the
 * body.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;

namespace App_ConsoleDx.Repos
{
    public class UserStoresRepo : BaseRepo, IUserStoresRepo
    {
        public UserStoresRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider
            , AccessTokenHandlerService tokenHandler)
            : base(http, config, tokenProvider, tokenHandler) { }

        // GET
        public async Task<StoreUsersDTO?> GetStoreUsersAsync(StoreDTO store)
        {
            // The path is user/store_users/ followed by the store's StoreKey, and the response
            // body is deserialized into StoreUsersDTO.
            return await ApiGetMethod<StoreUsersDTO>("user/store_users/" + store.StoreKey);
        }
        public async Task<UserStoresDTO?> GetUserStoresAsync(App_ConsoleDx.Models.User user)
        {
            return await ApiGetMethod<UserStoresDTO>("user/" + user.Id + "/user_stores");
        }

        // POST
        public async Task<bool> SaveStoreUsersAsync(StoreUsersDTO storeUsers)
        {
            // The single-type-argument ApiPostMethod is chosen, so the result is true on 204, or
            // read from the body as a bool on other success statuses.
            return await ApiPostMethod("user/store_users/" + storeUsers.StoreKey, storeUsers);
        }
        public async Task<bool> SaveUserStoresAsync(UserStoresDTO userStores)
        {
            return await ApiPostMethod("user/" + userStores.UserId + "/user_stores", userStores);
        }
    }
}
