/*
 * Creates, reads, updates and deletes store hierarchies, all on the single storehierarchy route.
 * The calls differ only by the HTTP verb used through the base class helpers. The same
 * StoreHierarchyDTO serves as both request body and response type.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;

namespace App_ConsoleDx.Repos
{
	public class StoreHierarchyRepo : BaseRepo, IStoreHierarchyRepo
	{
		public StoreHierarchyRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
			: base(http, config, tokenProvider, tokenHandler)
		{
		}


		public async Task<StoreHierarchyDTO?> CreateStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy)
		{
			return await ApiPostMethod<StoreHierarchyDTO, StoreHierarchyDTO>($"storehierarchy", storeHierarchy);
		}

		public async Task<bool> DeleteStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy)
		{
			// The whole DTO is sent as the delete payload rather than an id in the route.
			return await ApiDeleteMethod<StoreHierarchyDTO>($"storehierarchy", storeHierarchy);
		}

		public async Task<List<StoreHierarchyDTO>?> GetStoreHierarchiesAsync()
		{
			return await ApiGetMethod<List<StoreHierarchyDTO>>($"storehierarchy");
		}

		public async Task<bool> SaveStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy)
		{
			return await ApiPatchMethod<StoreHierarchyDTO>($"storehierarchy", storeHierarchy);
		}
	}
}
