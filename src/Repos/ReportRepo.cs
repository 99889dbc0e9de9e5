/*
 * Fetches report definitions and report data from the API's Report endpoints. Most calls go
 * through the base class's generic GET and POST helpers. GetDMReport instead builds its own
 * authorized POST so it can return the raw response body. Both POST calls read the current user's
 * brand id from the shared app state.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model.Reports;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Text;


namespace App_ConsoleDx.Repos
{
	public class ReportRepo : BaseRepo, IReportRepo
	{

		// Private Vars
		private readonly AppStateService _appState;

		public ReportRepo(HttpClient http, 
			IConfiguration config, 
			IAccessTokenProvider tokenProvider, 
			AppStateService appState,
			AccessTokenHandlerService tokenHandler)
			: base(http, config, tokenProvider, tokenHandler)
		{
			// Kept so the signed-in user's brand can be read when the brandId query value is
			// built.
			this._appState = appState;
		}

		public async Task<IEnumerable<ReportGroupDTO>> GetReports()
		{
			return await ApiGetMethod<IEnumerable<ReportGroupDTO>>($"Report/reports");
		}

		public async Task<ReportSP> GetReport(ReportRequest requestJson)
		{
			// If the user or brand is null, concatenating null gives an empty value, so the query
			// ends in "brandId=".
			return await ApiPostMethod<ReportSP, ReportRequest>($"Report/report/?brandId=" + this._appState.User?.Brand?.BrandId, requestJson);
		}

		public async Task<string> GetDMReport(ReportRequest requestJson)
		{
			var apiToken = await GetAccessTokenAsync();
			var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/Report/dm/?brandId={this._appState.User?.Brand?.BrandId}");
			var request = RequestHelperFactory.CreateRequest(HttpMethod.Post, uriBuilder.ToString(), apiToken);
			// Newtonsoft's default settings are used, so property names are sent exactly as they
			// are declared on ReportRequest.
			var json = JsonConvert.SerializeObject(requestJson);
			request.Content = new StringContent(json, Encoding.UTF8, "application/json");
			var response = await Http.SendAsync(request);

			// The body is read before the status check. On success it is returned unparsed; any
			// non-success status throws an ApiException built from the response.
			string responseContent = await response.Content.ReadAsStringAsync();
			if (response.IsSuccessStatusCode)
				return responseContent;

			throw new ApiException(response);
		}



		/// <summary>
		/// String query values are URL encoded, so a filter or date containing
		/// '&amp;', '=' or spaces keeps the query string intact.
		/// </summary>
		public async Task<ReportSP> GetPosReport(int id, int storeId, string startDate, string endDate, string cultureCode, string filter, bool isTodayClosed)
		{
			// A null argument becomes an empty value and a filter of "a&b" is sent as "a%26b". The
			// bool isTodayClosed is interpolated as "True" or "False".
			return await ApiGetMethod<ReportSP>($"Report/posReport/?id={id}&storeId={storeId}&startDate={Uri.EscapeDataString(startDate ?? string.Empty)}&endDate={Uri.EscapeDataString(endDate ?? string.Empty)}&cultureCode={Uri.EscapeDataString(cultureCode ?? string.Empty)}&filter={Uri.EscapeDataString(filter ?? string.Empty)}&isTodayClosed={isTodayClosed}");
		}

		/// <summary>
		/// This GetReport overload takes an int id and reads a single report by GET. The
		/// ReportRequest overload POSTs to get report data instead.
		/// </summary>
		public async Task<ReportDTO?> GetReport(int id)
		{
			return await ApiGetMethod<ReportDTO>($"Report/singleReport/?id={id}");
		}

		public async Task<string?> GetSasUri(int reportId, string brandId)
		{
			return await ApiGetMethod<string>($"Report/sasUri/?reportId={reportId}&brandId={brandId}");
		}

		public async Task<IEnumerable<FilterData>> GetFilters(string storeKey, int id, string cultureCode)
		{
			return await ApiGetMethod<IEnumerable<FilterData>>($"Report/filters/?storeKey={storeKey}&reportId={id}&cultureCode={cultureCode}");
		}



	}
}
