using Lib_Common.Shared.Dto;
using App_ConsoleDx.Models;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Provides data layer methods to work processing user &lt;-&gt; store assignments
    /// </summary>
    public interface IUserStoresRepo
    {
        /// <summary>
        /// Gets the current store associations for a given user
        /// </summary>
        /// <param name="user"><see cref="User">User container</see></param>
        /// <returns><see cref="UserStoresDTO">User Store Container</see></returns>
        Task<UserStoresDTO> GetUserStoresAsync(User user);
        
        /// <summary>
        /// Captures the current state of user associations for a related user
        /// </summary>
        /// <param name="userStores"><see cref="UserStoresDTO">User Store container</see> with store associations</param>
        /// <returns>True if the save was successful, false otherwise</returns>
        Task<bool> SaveUserStoresAsync(UserStoresDTO userStores);

        /// <summary>
        /// Gets the current users associated to a store for a brand
        /// </summary>
        /// <param name="store"><see cref="StoreDTO"/> to dpwnload assocations to the store</param>
        /// <returns>An initialized <see cref="StoreUsersDTO"/> that represents the current state of users associated to the store.</returns>
        Task<StoreUsersDTO> GetStoreUsersAsync(StoreDTO store);
        
        /// <summary>
        /// Captures the current state of user associations for a related store and brand.
        /// </summary>
        /// <param name="storeUsers">An initialized <see cref="StoreUsersDTO"/>That represents the captured state of user associations to a store for a given brand.</param>
        Task<bool> SaveStoreUsersAsync(StoreUsersDTO storeUsers);
    }
}
