using System.Collections.Generic;
using System.Threading.Tasks;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Model.Coupon;
using System.Linq;


namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Coupons
    /// </summary>
    public interface ICouponRepo
    {

        /// <summary>
        /// Gets Coupon object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="couponId">The unique ID of the coupon requested.</param>
        /// <returns>A <see cref="CouponCode">CouponCode</see>, containing the properties of a Coupon object.</returns>
        Task<List<CouponCode>> GetCouponCodesByIdAsync(string brandId, int couponId);

        /// <summary>
        /// Gets Coupon rows from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">The unique ID of the brand requested.</param>
        /// <returns>IEnumerable <see cref="CouponDTO">CouponDTO</see>, a collection of Coupons for a brand.</returns>
        Task<IEnumerable<CouponDTO>> GetAllCouponsAsync(string brandId);

        /// <summary>
        /// Gets CouponCodeChannel rows from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="couponIds">The list unique ID of the coupon requested.</param>
        /// <returns>IEnumerable<see cref="CouponCodeChannelDTO">CouponCodeChannelDTO</see>, a collection of coupon code channels for a brand.</returns>
        Task<IEnumerable<CouponCodeChannelDTO>> GetCouponCodeChannelsAsync(string brandId, List<int> couponIds);

        /// <summary>
        /// Gets the original coupon store detail
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <returns><see cref="CouponStoreDetailDataDTO">CouponStoreDetailDataDTO</see></returns>
        Task<CouponStoreDetailDataDTO> GetStoreDetailDataAsync(string brandId);

        /// <summary>
        /// Gets data needed to do a CouponPush edit
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> The unique ID of the brand requested.</param>
        /// <param name="pushId">The unique ID of the coupon push requested (or null to edit existing).</param>
        /// <returns><see cref="CouponPushEditDataDTO">CouponPushEditDataDTO</see>, a collection of information needed to define an edit object of CouponPush for a brand.</returns>
        Task<CouponPushEditDataDTO> GetCouponEditDataAsync(string brandId, int couponId, int? pushId);
        
        /// <summary>
        /// Gets data needed to do a CouponPush edit
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> The unique ID of the brand requested.</param>
        /// <returns><see cref="CouponPushGlobalEditDataDTO">CouponPushGlobalEditDataDTO</see>, a collection of information needed to define an edit object of CouponPush for a brand.</returns>
        Task<CouponPushGlobalEditDataDTO> GetCouponGlobalDataAsync(string brandId);

        /// <summary>
        /// Gets Coupon object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="couponId">The unique ID of the coupon requested.</param>
        /// <returns>A <see cref="CouponDTO">CouponDTO</see>, containing the properties of a Coupon object.</returns>
        Task<CouponDTO> GetCouponByIdAsync(string brandId, int couponId);

        /// <summary>
        /// Gets all coupon pushes of a brand, each typed with coupon push meta and info data.
        /// </summary>
        Task<List<PushTypedDTO<CouponPushMeta, CouponPushInfo>>> GetCouponPushesAsync(string brandId);

        /// <summary>
        /// Posts new CouponPush values to the Configuration API controller.
        /// </summary>
        /// <param name="push">A <see cref="PushTypedDTO<CouponPushMeta, CouponPushInfo>"/> with updated property values.</param>
        /// <param name="brandId">
        /// <para>BrandID</para>-Unique id of brand that is associated with the coupon push</param>
        /// <returns><see cref="PushTypedDTO<CouponPushMeta, CouponPushInfo>"/>Newly created CouponPush object being newly saved in the database object.</returns>
        Task<PushTypedDTO<CouponPushMeta, CouponPushInfo>> CreateCouponPushAsync(PushTypedDTO<CouponPushMeta, CouponPushInfo> push, string brandId);

        /// <summary>
        /// Posts new CouponPush attribute values to the Configuration API controller.
        /// </summary>
        /// <param name="push">An updated <see cref="PushTypedDTO<CouponPushMeta, CouponPushInfo>"/> that contains attributes of an updated CouponPush record</param>
        /// <returns>True if the CouponPush data was saved</returns>
        Task<bool> SaveCouponPushAsync(PushTypedDTO<CouponPushMeta, CouponPushInfo> push);

        /// <summary>
        /// Execute a action for a Coupon Push.
        /// </summary>
        /// <param name="action">
        /// <para>BrandID</para> --The unique ID of the brand to which the push belongs.
        /// <para>Push</para> --Items that should be added to the push.
        /// <para>push instance data</para> -- Corresponds to the selections to make based on the push id and push instance capturing the range of menu categories + menu items to be associated to the push.</param>
        /// <returns><see cref="PushTypedDTO<CouponPushMeta, CouponPushInfo>">PushTypedDTO<CouponPushMeta, CouponPushInfo></see> updated with the new menu item data</returns>
        Task<PushTypedDTO<CouponPushMeta, CouponPushInfo>> ExecuteActionAsync(PushActionPost<CouponPushMeta, CouponPushInfo> action);

        /// <summary>
        /// Gets a coupon push by its ID from the Configuration API controller.
        /// </summary>
        /// <param name="pushId">
        /// <para>PushID</para> --The unique ID of the push.</param>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the push belongs.</param>
        /// <returns><see cref="PushTypedDTO<CouponPushMeta, CouponPushInfo>">PushTypedDTO<CouponPushMeta, CouponPushInfo></see></returns>
        Task<PushTypedDTO<CouponPushMeta, CouponPushInfo>> GetPushByIdAsync(string brandId, int pushId);

    }
}
