/*
 * Calls the identity API's user endpoints. Most calls use BaseRepo's generic helpers, but create
 * and save build their own requests so particular error bodies can be mapped to specific
 * ApiException messages. Create and invite wrap the user in a UserPostDTO with a null password and
 * the app's base URI as the redirect. The user list is limited to the current user's brand taken
 * from AppStateService.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Error;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace App_ConsoleDx.Repos
{
    public class UserRepo : BaseRepo, IUserRepo
    {
        private readonly AppStateService _appState;
        private readonly NavigationManager _navMan;

        /// <summary>
        /// Passing true for isIdentity makes BaseRepo take its Url from ApiEndpoints:IdentityApi
        /// rather than ConsoleApi.
        /// </summary>
        public UserRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider
            , AppStateService appState, NavigationManager navMan, AccessTokenHandlerService tokenHandler)
            : base(http, config, tokenProvider, tokenHandler, true)
        {
            _appState = appState;
            _navMan = navMan;
        }

        // POST
        public async Task<string> PostImageAsync(byte[] bytes, string id)
        {
            // The body is sent as image/jpeg, and the server's string reply comes back with
            // surrounding double quotes trimmed, so "\"abc\"" becomes abc.
            return await ApiPostImageMethod("user/PostImage/" + id, bytes);
        }

        public async Task<bool> SendInviteAsync(UserDTO user)
        {
            var invite = new UserPostDTO
            {
                User = user,
                Password = null,
                RedirectUrl = _navMan.BaseUri
            };
            // This single-type-argument ApiPostMethod expects no content. A 204 response yields
            // true; any other success status is read from the body as a bool.
            return await ApiPostMethod<UserPostDTO>("user/sendinvite", invite);
        }
        public async Task<UserDTO> CreateUserAsync(UserDTO user)
        {
            // The POST is built by hand rather than through SendRequestAsync so the error body can
            // be checked for two known failures.
            var token = await GetAccessTokenAsync();
            var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/user");
            var httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Post, uriBuilder.ToString(), token);
            httpRequestMessage.Content = new StringContent(
                    JsonConvert.SerializeObject(new UserPostDTO
                    {
                        User = user,
                        Password = null,
                        RedirectUrl = _navMan.BaseUri
                    }),
                    System.Text.Encoding.UTF8, "application/json");

            var response = await Http.SendAsync(httpRequestMessage);
            if (response.IsSuccessStatusCode)
            {
                return JsonConvert.DeserializeObject<UserDTO>(await response.Content.ReadAsStringAsync());
            }

            var error = ReadErrorModel(await response.Content.ReadAsStringAsync());
            // For example, with UserName "sample", the message "Username 'sample' is already
            // taken." is rethrown as is. A message carrying ErrorCode 2601 becomes the fixed
            // email-in-use text. Anything else, including a non-JSON body, throws the status-only
            // ApiException.
            if (!string.IsNullOrEmpty(error?.Message) && error?.Message == $"Username '{user.UserName}' is already taken.")
            {
                throw new ApiException(response.StatusCode, error.Message);
            }
            else if (!string.IsNullOrEmpty(error?.Message) && error != null && error.ErrorCode == 2601)
            {
                throw new ApiException(response.StatusCode, "Email address is already used by another user.");
            }
            throw new ApiException(response);

        }

        // DELETE
        public async Task<bool> DeleteUserAsync(UserDTO user)
        {
            // Sends the user as the JSON body of a DELETE to user. The result is true on 204;
            // otherwise it is read from the body.
            return await ApiDeleteMethod("user", user);
        }

        // GET
        public async Task<UserDTO?> GetUserByIdAsync(string id)
        {
            return await ApiGetMethod<UserDTO?>("user/" + id);
        }
        public async Task<List<UserDTO>?> GetUsersAsync()
        {
            // If AppState has no user or brand, the path ends at "user/brand/" with nothing after
            // it.
            var users = await ApiGetMethod<List<UserSimpleDTO>>("user/brand/" + _appState.User?.Brand?.BrandId);
            // Each UserSimpleDTO is converted to a UserDTO through ConsoleModelConvertor.
            return users.Select(x => { return App_ConsoleDx.Shared.ConsoleModelConvertor.UserSimpleToDTO(x); }).ToList();
        }

        // POST (ACTION)
        public async Task<UserDTO?> LockUserAsync(UserDTO user)
        {
            // Lock and unlock post the whole user and return the UserDTO the server sends back in
            // the body.
            return await ApiPostMethod<UserDTO, UserDTO>("user/lock", user);
        }
        public async Task<UserDTO?> ReactivateUserAsync(UserDTO user)
        {
            return await ApiPostMethod<UserDTO, UserDTO>("user/unlock", user);
        }
        public async Task<bool> SaveUserAsync(UserDTO user)
        {
            // Any success status returns true without reading the body. Unlike create, only
            // ErrorCode 2601 is singled out here, not a username clash.
            var token = await GetAccessTokenAsync();
            var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/user");
            var httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Patch, uriBuilder.ToString(), token);
            httpRequestMessage.Content = new StringContent(
                    JsonConvert.SerializeObject(user),
                    System.Text.Encoding.UTF8, "application/json");

            var response = await Http.SendAsync(httpRequestMessage);
            if (response.IsSuccessStatusCode)
            {
                return true;
            }

            var error = ReadErrorModel(await response.Content.ReadAsStringAsync());
            if (!string.IsNullOrEmpty(error?.Message) && error != null && error.ErrorCode == 2601)
            {
                throw new ApiException(response.StatusCode, "Email address is already used by another user.");
            }

            throw new ApiException(response);

        }
    }
}
