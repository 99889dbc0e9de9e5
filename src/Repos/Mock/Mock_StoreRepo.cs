/*
 * Serves store data from the in-memory StoresStore.Stores list after short artificial delays, so
 * callers of IStoreRepo get results without a backend. Lookups by key return the first store whose
 * StoreKey matches, and the permissions call returns every store sorted by Alias. The
 * remote-station call asks UserProfileService for the current user and pairs a fixed portal URL
 * with an admin flag taken from that user.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_StoreRepo : IStoreRepo
    {
        /// <summary>
        /// Source of the current user, read only by GetStoreRemoteStationUrl to set IsAdmin.
        /// </summary>
        private readonly UserProfileService _userService;
        public Mock_StoreRepo(UserProfileService userService)
        {
            _userService = userService;
        }

        public Task<StoreDTO> CreateStoreAsync(StoreDTO store)
        {
            throw new NotImplementedException();
        }

        public Task<StoreDTO> CreateStoreAsync(StorePos_CreateDTO store)
        {
            throw new NotImplementedException();
        }

        public Task<StoreBankingDTO> UpdateBankingInfoAsync(StoreBankingDTO banking)
        {
            throw new NotImplementedException();
        }

        public async Task<StoreDTO> GetStoreByKeyAsync(string id)
        {
            // ContinueWith runs the lookup only after the 200 ms delay, so it sees the list as it
            // is then; an id with no match yields null rather than an exception.
            return await Task.Delay(200)
                .ContinueWith(x => StoresStore.Stores.FirstOrDefault(a => a.StoreKey == id));
        }

        public Task<StorePosDTO> GetStorePosByKeyAsync(string brand, string key)
        {
            throw new NotImplementedException();
        }

        public async Task<RemoteStationResponseDTO> GetStoreRemoteStationUrl(string storeKey)
        {
            #region postman url generator
            var id = "2277144";
            var employeeID = 0;
            var ip = "203.0.113.0";
            var storeId = 1000115;
            var storeTime = DateTime.Now;
            // Joins the values with the XURLX separator in the order id, storeId, ip, employeeID,
            // local time; DateTime.Now is formatted with the current culture.
            var remoteUrl_original = $"{id}XURLX{storeId}XURLX{ip}XURLX{employeeID}XURLX{storeTime}";
            var posUrl = "https://posqa.lanrerio.example/";
            var paramaterizedUrl = "Q/0vL1/xQxHERHuY8i8MWyIcjgm5eLhZ/oSO75g+2846ZuubeI+XM3DmD+/O/e6QFIyXZU8x8cCdWMkVK7leXw==";
            #endregion

            // The user is fetched before the delay; a null user gives IsAdmin false through the
            // null-conditional and the false fallback.
            var user = await _userService.GetUserAsync();

            // Built from the base address, a fixed portal path and the constant PID value, so the
            // URL is the same for every storeKey and every user.
            var url = $"{posUrl}Daltatix/Portal/?PID={paramaterizedUrl}";

            return await Task.Delay(150)
                .ContinueWith(x => new RemoteStationResponseDTO()
                {
                    IsAdmin = user?.IsAdmin ?? false,
                    Url = url
                });
        }

        public async Task<List<StoreDTO>> GetStoresPermsAsync()
        {
            // OrderBy is stable, so stores with equal Alias keep their stored order; ToList hands
            // back a new list each call, though its items are the objects held in the store.
            return await Task.Delay(400)
                .ContinueWith(x => StoresStore.Stores.OrderBy(y => y.Alias).ToList());
        }

        public Task<List<StoreDTO>> GetStoresByBrandAsync(string brandId)
        {
            throw new NotImplementedException();
        }

        public Task<bool> SaveStoreAsync(StoreDTO store)
        {
            throw new NotImplementedException();
        }

        public Task<bool> SaveStoreAsync(StorePos_CreateDTO store)
        {
            throw new NotImplementedException();
        }

        public Task<bool> SaveStoreAsync(StorePos_UpdateDTO store)
        {
            throw new NotImplementedException();
        }

        public Task<short> GetStoreWeekStartDayByKeyAsync(string brand, string key)
        {
            throw new NotImplementedException();
        }

        public Task<StoreBankingDTO> GetBankingInfoAsync(string storeKey)
        {
            throw new NotImplementedException();
        }
    }
}
