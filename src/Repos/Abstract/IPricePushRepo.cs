using Lib_Common.Shared.Dto;
using Lib_Common.Shared.DataPush;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing PricePush
    /// </summary>
    public interface IPricePushRepo
    {
        /// <summary>
        /// Gets all pushes associated to the brand.
        /// </summary>
        /// <param name="id">The Id of the brand for which to retrieve all push records.</param>
        /// <returns>A list of PushTyped objects with PricePushMeta, Info.</returns>
        Task<List<PushTypedDTO<PricePushMeta, PricePushInfo>>> GetPricePushesByBrandIdAsync(string id);

        /// <summary>
        /// Gets all the price group record for a given StoreKey.
        /// </summary>
        /// <param name="brandId">Id of the brand that the store belongs to.</param>
        /// <param name="storeKey">Unique string value of the store record.</param>
        Task<IEnumerable<PriceGroupDTO>> GetPriceGroupsByStoreKeyAsync(string brandId, string storeKey);

        /// <summary>
        /// Executes a push action (i.e. Updates the associated sub-records of the PricePush)
        /// </summary>
        /// <param name="action">A <see cref="PushActionPost">PushActionPost</see>, brandId, pushId</param>
        /// <returns>A <see cref="PushTypedDTO<PricePushMeta,PricePushInfo>">PushTypedDTO</see></returns>
        Task<PushTypedDTO<PricePushMeta, PricePushInfo>> ExecuteActionAsync(PushActionPost<PricePushMeta, PricePushInfo> action);
    }
}
