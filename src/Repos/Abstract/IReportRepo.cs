using Lib_Common.Shared.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;
using Lib_Common.Shared.Model.Reports;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Interface containing definitions for Reports
    /// </summary>
    public interface IReportRepo
    {
        /// <summary>
        /// Gets all report groups with their respective reports
        /// </summary>
        Task<IEnumerable<ReportGroupDTO>> GetReports();

        /// <summary>
        /// Gets one report by its ID
        /// </summary>
        /// <param name="id">Report ID</param>
        /// <returns>A <see cref="ReportDTO">ReportDTO</see> containing information about one report</returns>
        Task<ReportDTO> GetReport(int id);

        /// <summary>
        /// Gets the stored procedure object for a Bling (Daltatix DM) based Report, along with connection information
        /// </summary>
        /// <param name="request">Report request describing the report, store and date range to generate data for</param>
        Task<ReportSP> GetReport(ReportRequest request);
        /// <summary>
        /// Gets DM report data for the request, returned as a string rather than a stored procedure
        /// object.
        /// </summary>
        Task<string> GetDMReport(ReportRequest requestJson);


        /// <summary>
        /// Gets the stored procedure object for a Bling (POS) based Report, along with connection information
        /// </summary>
        /// <param name="id">Requested Report ID</param>
        /// <param name="storeId">Store Id to generate data for</param>
        /// <param name="startDate">Start Date of the data to generate</param>
        /// <param name="endDate">End Date of the data to generate</param>
        Task<ReportSP> GetPosReport(
            int id, 
            int storeId, 
            string startDate, 
            string endDate, 
            string cultureCode, 
            string filter, 
            bool isTodayClosed
            );

        /// <summary>
        /// Gets a link to a blob object that represents a generated HTML report
        /// </summary>
        /// <param name="reportId">The ID of the report that matches the definition in the JSON file</param>
        /// <param name="brandId">Brand associated to the object  </param>
        /// <returns>A string with URI path</returns>
        Task<string> GetSasUri(int reportId, string brandId);

        
        /// <summary>
        /// Returns the list of filters for the given storeKey and reportId
        /// </summary>
        /// <param name="storeKey">store key</param>
        /// <param name="reportId">report Id</param>
        /// <returns>IEnumerable of FilterData</returns>
        Task<IEnumerable<FilterData>> GetFilters(string storeKey, int reportId, string cultureCode);
    }
}
