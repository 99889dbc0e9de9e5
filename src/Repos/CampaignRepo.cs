/*
 * Calls the campaign API for one brand at a time. It lists, reads, creates, saves and deletes
 * campaigns and fetches the data an edit form needs. It also reads a campaign's scheduled and past
 * runs and the per-store or per-time performance of a past run. List reads turn a null answer into
 * an empty list; single reads return the answer as it is.
 */
using App_ConsoleDx.Models.Marketing;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Repos
{
    /// <summary>
    /// Campaign endpoints under "campaign"; the brand id is part of each route.
    /// </summary>
    public class CampaignRepo : BaseRepo, ICampaignRepo
    {
        /// <summary>
        /// Omits BaseRepo's last argument, so its default applies, unlike BrandRepo, ChallengeRepo
        /// and CouponRepo, which pass false.
        /// </summary>
        public CampaignRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
            : base(http, config, tokenProvider, tokenHandler)
        {
        }

        public async Task<CampaignDTO> CreateCampaignAsync(Campaign_CreateDTO camp)
        {
            // Sends the create DTO and returns the CampaignDTO the API answers with, not the
            // object that was sent.
            return await ApiPostMethod<CampaignDTO, Campaign_CreateDTO>("campaign", camp);
        }

        public async Task<bool> DeleteCampaignAsync(string brandId, int campId)
        {
            return await ApiDeleteMethod($"campaign/{brandId}/{campId}");
        }

        public async Task<List<CampaignDTO>> GetAllCampaignsAsync(string brandId)
        {
            return await ApiGetMethod<List<CampaignDTO>>($"campaign/{brandId}") ?? new List<CampaignDTO>();
        }

        public async Task<CampaignDTO> GetCampaignByIdAsync(string brandId, int campId)
        {
            return await ApiGetMethod<CampaignDTO>($"campaign/{brandId}/{campId}");
        }

        public async Task<CampaignEditDataDTO> GetCampaignEditData(string brandId)
        {
            return await ApiGetMethod<CampaignEditDataDTO>($"campaign/{brandId}/editdata");
        }

        public async Task<bool> SaveCampaignAsync(CampaignDTO camp)
        {
            return await ApiPatchMethod("campaign", camp);
        }

        public async Task<List<CampaignPerformanceRun>> GetCampaignSchedRunAsync(string brandId, int campaignId)
        {
            return await ApiGetMethod<List<CampaignPerformanceRun>>($"campaign/{brandId}/{campaignId}/runs/scheduled") ?? new List<CampaignPerformanceRun>();
        }

        public async Task<List<CampaignPerformanceRun>> GetCampaignPastRunAsync(string brandId, int campaignId, DateOnly startDate, DateOnly endDate)
        {
            // Both dates go in the query as four-digit year, two-digit month and two-digit day
            // joined by dashes, so the range carries no time part.
            return await ApiGetMethod<List<CampaignPerformanceRun>>($"campaign/{brandId}/{campaignId}/runs/past?startDate={startDate:yyyy-MM-dd}&endDate={endDate:yyyy-MM-dd}") ?? new List<CampaignPerformanceRun>();
        }

        public async Task<List<CampaignRunEngagementStoreDTO>> GetPastRunsPerformanceByStoreAsync(string brandId, int campId, int ver, DateTime scheduledOn, DateOnly ranOn)
        {
            // scheduledOn is sent to the second with no fraction or offset, so milliseconds and
            // the DateTime's kind are not passed on; ver, scheduledOn and ranOn together name the
            // run.
            return await ApiGetMethod<List<CampaignRunEngagementStoreDTO>>($"campaign/{brandId}/{campId}/performance/store?ver={ver}&scheduledOn={scheduledOn:yyyy-MM-ddTHH:mm:ss}&ranOn={ranOn:yyyy-MM-dd}") ?? new List<CampaignRunEngagementStoreDTO>();
        }

        public async Task<List<CampaignRunEngagementTimeDTO>> GetPastRunsPerformanceByTimeAsync(string brandId, int campId, int ver, DateTime scheduledOn, DateOnly ranOn)
        {
            // Builds the same query as the per-store call; only the last route segment differs.
            return await ApiGetMethod<List<CampaignRunEngagementTimeDTO>>($"campaign/{brandId}/{campId}/performance/time?ver={ver}&scheduledOn={scheduledOn:yyyy-MM-ddTHH:mm:ss}&ranOn={ranOn:yyyy-MM-dd}") ?? new List<CampaignRunEngagementTimeDTO>();
        }
    }
}
