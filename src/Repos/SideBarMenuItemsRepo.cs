/*
 * Loads the side bar menu from the app-menu endpoint and converts each DTO to an AppMenuItem. A
 * null response becomes an empty list, so callers can bind the result without checking for null.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;

namespace App_ConsoleDx.Repos
{
	public class SideBarMenuItemsRepo : BaseRepo, ISideBarMenuItemsRepo
	{

		public SideBarMenuItemsRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler) : base(http, config, tokenProvider, tokenHandler)
		{
		}

		public async Task<List<AppMenuItem>> GetSideBarMenuItemsAsync()
		{
			var menuItems = await ApiGetMethod<List<AppMenuItemDTO>>($"app-menu");
			return (menuItems != null) ? menuItems.Select(x => ConsoleModelConvertor.AppMenuItemFromDTO(x)).ToList() : new List<AppMenuItem>();
		}


	}
}
