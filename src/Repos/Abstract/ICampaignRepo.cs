using App_ConsoleDx.Models.Marketing;
using Lib_Common.Shared.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Campaigns
    /// </summary>
    public interface ICampaignRepo
    {
        /// <summary>
        /// Posts new Campaign values to the Configuration API controller.
        /// </summary>
        /// <param name="camp">A <see cref="CampaignDTO"/> with updated property values.</param>
        /// <returns><see cref="CampaignDTO"/>Newly created Campaign object being newly saved in the database object.</returns>
        Task<CampaignDTO> CreateCampaignAsync(Campaign_CreateDTO camp);

        /// <summary>
        /// Posts Campaign with ID to delete to the Configuration API controller.
        /// </summary>
        /// <returns>True if the campaign was deleted</returns>
        Task<bool> DeleteCampaignAsync(string brandId, int campId);

        /// <summary>
        /// Gets Campaign rows from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">The unique ID of the brand requested.</param>
        /// <returns>List of <see cref="CampaignDTO">CampaignDTO</see>, a collection of Campaigns for a brand.</returns>
        Task<List<CampaignDTO>> GetAllCampaignsAsync(string brandId);

        /// <summary>
        /// Gets Campaign object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="campId">The unique ID of the campaign requested.</param>
        /// <returns>A <see cref="CampaignDTO"/>, containing the properties of a Campaign object.</returns>
        Task<CampaignDTO> GetCampaignByIdAsync(string brandId, int campId);

        /// <summary>
        /// Gets Campaign Edit Data object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">The unique ID of the brand to which the item belongs.</param>
        /// <returns>A <see cref="CampaignEditDataDTO"/>, containing the edit data for Campaigns.</returns>
        Task<CampaignEditDataDTO> GetCampaignEditData(string brandId);

        /// <summary>
        /// Posts new Campaign attribute values to the Configuration API controller.
        /// </summary>
        /// <param name="camp">An updated <see cref="CampaignDTO"/>, containing the updated properties of a Campaign.</param>
        /// <returns>True if the campaign data was saved</returns>
        Task<bool> SaveCampaignAsync(CampaignDTO camp);
        /// <summary>
        /// Gets the scheduled runs of one campaign of a brand.
        /// </summary>
        Task<List<CampaignPerformanceRun>> GetCampaignSchedRunAsync(string brandId, int campaignId);
        /// <summary>
        /// Gets the past runs of one campaign whose run dates fall between the two given dates.
        /// </summary>
        Task<List<CampaignPerformanceRun>> GetCampaignPastRunAsync(string brandId, int campaignId, DateOnly startDate, DateOnly endDate);
        /// <summary>
        /// Gets store-level engagement for one past run, identified by campaign, version, scheduled
        /// time and run date together.
        /// </summary>
        Task<List<CampaignRunEngagementStoreDTO>> GetPastRunsPerformanceByStoreAsync(string brandId, int campId, int ver, DateTime scheduledOn, DateOnly ranOn);
        /// <summary>
        /// Gets time-based engagement for one past run, identified by the same campaign, version,
        /// scheduled time and run date.
        /// </summary>
        Task<List<CampaignRunEngagementTimeDTO>> GetPastRunsPerformanceByTimeAsync(string brandId, int campId, int ver, DateTime scheduledOn, DateOnly ranOn);
    }
}
