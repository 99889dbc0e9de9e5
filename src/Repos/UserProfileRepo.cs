/*
 * Loads, saves and changes the password of the signed-in user's profile. GetUserProfileAsync takes
 * the user id from the access token's sub claim, fetches that user, and merges the permissions of
 * all its roles into the profile. SaveUserProfileAsync maps one API error code to a specific
 * message. As in RoleRepo, the base constructor receives an extra true argument.
 */
using App_ConsoleDx.Auth;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Error;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Net.Http.Json;
using System.Text;


namespace App_ConsoleDx.Repos
{
	public class UserProfileRepo : BaseRepo, IUserProfileRepo
	{
		public UserProfileRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
			: base(http, config, tokenProvider, tokenHandler, true)
		{
		}

		public async Task<bool> ChangeUserProfilePasswordAsync(User user, string oldPassword, string newPassword)
		{
			PassChangePostDTO chDto = new PassChangePostDTO()
			{
				OldPassword = oldPassword,
				NewPassword = newPassword
			};

			// The DTO carries only the old and the new password.
			return await ApiPostMethod<PassChangePostDTO>("user/change_pass", chDto);
		}

		public async Task<User?> GetUserProfileAsync()
		{
			// The token is requested from the provider directly so that its claims can be read to
			// find the user id.
			var tokenResult = await TokenProvider.RequestAccessToken();
			if (!tokenResult.TryGetToken(out var accessToken))
			{
				// The user is not logged in, so return null
				return null;
			}

			// Extract the User ID from the access token
			var jwtToken = accessToken.Value;
            
            var claim = TokenHelper.GetClaim(accessToken, "sub");
            if (claim == null) return null;
            string? userId;

            // The claim is cast to JsonElement, so a claim of any other runtime type throws
            // InvalidCastException. A JSON value that is not a string returns null.
            var element = (System.Text.Json.JsonElement)claim;
            if (element.ValueKind == System.Text.Json.JsonValueKind.String)
            {
                // GetRawText keeps the JSON quotes, so a raw value of "abc" (with quotes) becomes
                // abc once every double quote is removed.
                userId = (element.GetRawText()).Replace("\"", "");                
            }
            else return null;


            var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/user/{userId}");
			var request = RequestHelperFactory.CreateRequest(HttpMethod.Get, uriBuilder.ToString(), jwtToken);

			var response = await Http.SendAsync(request);
			var content = await response.Content.ReadAsStringAsync();
			if (response.IsSuccessStatusCode)
			{
				var userDTO = JsonConvert.DeserializeObject<UserDTO>(content);
				var userProfile = ConsoleModelConvertor.UserFromDTO(userDTO)!;

                // we have to -indirectly- extend the Permission list from the Role via the UserProfile, otherwise Permissions may not show up
                List<string> pList = new List<string>();
                // For example, roles granting [View, Edit] and [Edit, Delete] give [View, Edit,
                // Edit, Delete], which Distinct reduces to [View, Edit, Delete].
                userProfile.Roles.ForEach(x => x.RolePermissions.ForEach(y => { pList.Add(y.Permission.PermissionName); }));
                userProfile.Permissions = pList.Distinct().ToList();

                return userProfile;
			}
			else
			{
				throw new ApiException(response);
			}
		}

		public async Task<bool> SaveUserProfileAsync(User user)
		{
			var apiToken = await GetAccessTokenAsync();
			var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/user");
			var request = RequestHelperFactory.CreateRequest(HttpMethod.Patch, uriBuilder.ToString(), apiToken);
			var json = JsonConvert.SerializeObject(ConsoleModelConvertor.UserToDTO(user));
			request.Content = new StringContent(json, Encoding.UTF8, "application/json");
			
			var response = await Http.SendAsync(request);
			if (response.IsSuccessStatusCode)
				return true;

			// get the error message (if any)
			var content = await response.Content.ReadAsStringAsync();
			var error = ReadErrorModel(content);
			// Error code 2601 is mapped only when the error also carries a non-empty message.
			// Every other case throws the generic exception built from the response.
			if (!string.IsNullOrEmpty(error?.Message))
			{
				if (error.ErrorCode == 2601)
				{
					throw new ApiException(response.StatusCode, "Email address is already used by another user.");
				}
			}

			throw new ApiException(response);


		}
	}
}
