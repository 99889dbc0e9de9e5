using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Lib_Common.Shared.Dto;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Donations
    /// </summary>
    public interface IDonationRepo
    {
        /// <summary>
        /// Posts new Donation values to the Configuration API controller.
        /// </summary>
        /// <param name="donation">A <see cref="DonationDTO"/> with updated property values.</param>
        /// <returns><see cref="DonationDTO"/>Newly created Donation object being newly saved in the database object.</returns>
        Task<DonationDTO> CreateDonationAsync(DonationDTO donation);

        /// <summary>
        /// Posts Donation with ID to delete to the Configuration API controller.
        /// </summary>
        /// <param name="donation">The donation to delete</param>
        /// <returns>True if the donation was deleted</returns>
        Task<bool> DeleteDonationAsync(DonationDTO donation);

        /// <summary>
        /// Gets Donation rows from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">The unique ID of the brand requested.</param>
        /// <returns>IEnumerable <see cref="DonationDTO">DonationDTO</see>, a collection of Donations for a brand.</returns>
        Task<IEnumerable<DonationDTO>> GetAllDonationsAsync(string brandId);

        /// <summary>
        /// Gets Donation object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="donationId">The unique ID of the donation requested.</param>
        /// <returns>A <see cref="DonationDTO">DonationDTO</see>, containing the properties of a Donation object.</returns>
        Task<DonationDTO> GetDonationByIdAsync(string brandId, int donationId);

        /// <summary>
        /// Posts new Donation attribute values to the Configuration API controller.
        /// </summary>
        /// <param name="donation">An updated <see cref="DonationDTO"/> that contains attributes of an updated Donation record</param>
        /// <returns>True if the Donation data was saved</returns>
        Task<bool> SaveDonationAsync(DonationDTO donation);

        /// <summary>
        /// Gets DonationStore object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="donId">The unique ID of the donation requested.</param>
        /// <returns>A <see cref="DonationStore_CreateDTO">DonationStore_CreateDTO</see>, containing the properties of a Donation object.</returns>
        Task<DonationStore_CreateDTO> GetDonationStoreAsync(string brandId, int donId);

        /// <summary>
        /// Posts new Donation values to the Configuration API controller.
        /// </summary>
        /// <param name="donation">A <see cref="DonationStore_CreateDTO"/> with updated property values.</param>
        /// <returns><see cref="DonationStore_CreateDTO"/>Newly created DonationStore object being newly saved in the database object.</returns>
        Task<DonationStore_CreateDTO> CreateDonationStoreAsync(string brandId, DonationStore_CreateDTO donation);

        /// <summary>
        /// Post an image to the server (for banner field)
        /// </summary>
        /// <param name="bytes">The image content in bytes format</param>
        /// <param name="brandId">The unique ID of the brand to which the item belongs.</param>
        /// <param name="donId">The list unique ID of the donation requested.</param>
        /// <returns>String: Returns the media URL to the image, or an empty string if it failed.</returns>
        Task<string> PostImageAsync(byte[] bytes, string brandId, string donId);

    }
}
