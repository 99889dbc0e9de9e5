using Lib_Common.Shared.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Stores
    /// </summary>
    public interface IStoreRepo
    {
        /// <summary>
        /// Gets a list of all accessible Store records from the Configuration API controller.
        /// </summary>
        /// <returns><see cref="StoreDTO">List of store containers</see></returns>
        Task<List<StoreDTO>> GetStoresPermsAsync();

        /// <summary>
        /// Gets a store by its record ID
        /// </summary>
        /// <param name="key">Store key value (not ID)</param>
        /// <returns>A <see cref="StoreDTO">StoreDTO</see>, containing the properties of a store object.</returns>
        Task<StoreDTO> GetStoreByKeyAsync(string key);

        /// <summary>
        /// Gets remote site url data for store
        /// </summary>
        /// <param name="storeKey">store key</param>
        /// <returns><see cref="RemoteStationResponseDTO">Remote station url data container</see></returns>
        Task<RemoteStationResponseDTO> GetStoreRemoteStationUrl(string storeKey);

        /// <summary>
        /// Posts new Store attribute values to the Configuration API controller.
        /// </summary>
        /// <param name="store">A <see cref="StoreDTO"/> with updated property values.</param>
        /// <returns>A <see cref="StoreDTO"/>, containing the properties of the store object.</returns>
        Task<StoreDTO> CreateStoreAsync(StorePos_CreateDTO store);
        
        /// <summary>
        /// Posts Store with ID to Configuration API controller.
        /// </summary>
        /// <param name="store">
        /// A <see cref="StoreDTO"/> containing the unique ID of the store and updated values.</param>
        /// <returns>True if the store was saved</returns>
        Task<bool> SaveStoreAsync(StorePos_UpdateDTO store);

        /// <summary>
        /// Gets a list of all Store records associated to a brand from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">The unique ID of the brand for which to gather all stores for.</param>
        /// <returns>List of <see cref="StoreDTO"/></returns>
        Task<List<StoreDTO>> GetStoresByBrandAsync(string brandId);
        /// <summary>
        /// make a request to update the banking information associated with a store record
        /// </summary>
        /// <param name="banking">banking information to update</param>
        Task<StoreBankingDTO> UpdateBankingInfoAsync(StoreBankingDTO banking);

        /// <summary>
        /// get banking information associated with a store record
        /// </summary>
        /// <param name="storeKey">store key whose corresponding banking information is needed</param>
        Task<StoreBankingDTO> GetBankingInfoAsync(string storeKey);

        /// <summary>
        /// Gets a store POS data by its key
        /// </summary>
        /// <param name="key">Store key value (not ID)</param>
        /// <returns>A <see cref="StorePosDTO">StorePosDTO</see>, containing the properties of a store POS object.</returns>
        Task<StorePosDTO> GetStorePosByKeyAsync(string brand, string key);

        /// <summary>
        /// Gets relative store week start day
        /// </summary>
        /// <param name="key">Store key value (not ID)</param>
        /// <returns>A <see cref="short"/>, containing the properties of a store relative week start day.</returns>
        Task<short> GetStoreWeekStartDayByKeyAsync(string brand, string key);
    }
}
