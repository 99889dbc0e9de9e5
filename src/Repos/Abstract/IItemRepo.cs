using Lib_Common.Shared.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface class providing access to data layer for items and menus
    /// </summary>
    public interface IItemRepo
    {
        /// <summary>
        /// Gets menu list for stores
        /// </summary>
        /// <param name="brandId">Unique brand ID</param>
        /// <param name="storeKeys">Store keys string array</param>
        Task<List<MenuDTO>> GetMenusAsync(string brandId, string[] storeKeys);
        
        /// <summary>
        /// Gets item categories
        /// </summary>
        /// <param name="brandId">Brand id</param>
        /// <param name="priceGroupId">Price Group Id</param>
        Task<List<ItemCategoryDTO>> GetItemCategoriesAsync(string brandId, int priceGroupId);

        /// <summary>
        /// Gets Item associated to a specific menu for a brand.
        /// </summary>
        /// <param name="brandId">The BrandId for the items to return for.</param>
        /// <param name="menuId">The <see cref="MenuDTO"/> associated to the items.</param>
        /// <returns><see cref="List{ItemDTO}"/></returns>
        Task<List<ItemDTO>> GetItemsAsync(string brandId, int menuId);
    }
}
