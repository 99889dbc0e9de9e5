/*
 * Reads and writes store records, banking details and per-store settings through the API's store
 * routes, using the base class helpers. Creates and updates use separate POS DTO types. Reads
 * return StoreDTO or StorePosDTO depending on whether a brand is part of the route.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;

namespace App_ConsoleDx.Repos
{
	public class StoreRepo : BaseRepo, IStoreRepo
    {
        public StoreRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
            : base(http, config, tokenProvider, tokenHandler)
        {
        }

		/// <summary>
		/// Banking updates go to the store/bank route with POST, whereas store saves use PATCH.
		/// </summary>
		public async Task<StoreBankingDTO?> UpdateBankingInfoAsync(StoreBankingDTO banking)
		{
			return await ApiPostMethod<StoreBankingDTO, StoreBankingDTO>($"store/bank", banking);
		}

		public async Task<StoreBankingDTO?> GetBankingInfoAsync(string storeKey)
		{
			return await ApiGetMethod<StoreBankingDTO>($"store/bank/{storeKey}");
		}

		public async Task<StoreDTO?> GetStoreByKeyAsync(string key)
		{
			return await ApiGetMethod<StoreDTO>($"store/{key}");
		}

        public async Task<RemoteStationResponseDTO?> GetStoreRemoteStationUrl(string storeKey)
        {
            // An rs segment after the store key asks for the remote station URL.
            return await ApiGetMethod<RemoteStationResponseDTO>($"store/{storeKey}/rs");
        }

        /// <summary>
        /// Calls the bare store route with no key or brand in the path.
        /// </summary>
        public async Task<List<StoreDTO>?> GetStoresPermsAsync()
		{ 
			return await ApiGetMethod<List<StoreDTO>>($"store");
		}

        public async Task<List<StoreDTO>?> GetStoresByBrandAsync(string brandId)
        {
            return await ApiGetMethod<List<StoreDTO>>($"store/brand/{brandId}");
        }

        public async Task<StoreDTO?> CreateStoreAsync(StorePos_CreateDTO store)
        {
			return await ApiPostMethod<StoreDTO, StorePos_CreateDTO>($"store", store);
        }

        public async Task<bool> SaveStoreAsync(StorePos_UpdateDTO store)
        {
            return await ApiPatchMethod<StorePos_UpdateDTO>($"store", store);
        }

        public async Task<StorePosDTO?> GetStorePosByKeyAsync(string brand, string key)
        {
            // Two path segments select the brand-qualified POS view. The one-segment store/{key}
            // route returns the plain StoreDTO.
            return await ApiGetMethod<StorePosDTO>($"store/{brand}/{key}");
        }

        public async Task<short> GetStoreWeekStartDayByKeyAsync(string brand, string key)
        {
            // The week start day is deserialized straight from the response as a short.
            return await ApiGetMethod<short>($"store/WeekStartDay/{brand}/{key}");
        }
    }
}
