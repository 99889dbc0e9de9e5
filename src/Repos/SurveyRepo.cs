/*
 * Wraps the API's survey routes for surveys, questions, answers, answer groups and answer
 * selection types. Most methods are brand-scoped reads plus create, save and delete calls through
 * the base class helpers. SaveSurveyAsync is the exception: it builds its own authorized PATCH so
 * it can serialize with camelCase names. It also turns the API's error body into a readable
 * exception message.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Error;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text;

namespace App_ConsoleDx.Repos
{
	public class SurveyRepo : BaseRepo, ISurveyRepo
	{
		public SurveyRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
			: base(http, config, tokenProvider, tokenHandler)
		{
		}

		/// <summary>
		/// Brand-scoped reads put the brand id in a path segment. A trailing id or editor_data
		/// segment narrows the result.
		/// </summary>
		public async Task<IEnumerable<SurveyDTO>?> GetAllSurveysAsync(string brandId)
		{
			return await ApiGetMethod<IEnumerable<SurveyDTO>>($"survey/{brandId}");
		}

		public async Task<SurveyDTO?> GetSurveyByIdAsync(string brandId, int survId)
		{
			return await ApiGetMethod<SurveyDTO>($"survey/{brandId}/{survId}");
		}

		public async Task<IEnumerable<SurveyAnswerGroupDTO>?> GetAllSurveyAnswerGroupsAsync(string brandId)
		{
			return await ApiGetMethod<IEnumerable<SurveyAnswerGroupDTO>>($"survey/answ_group/{brandId}");
		}

		public async Task<SurveyDTO?> GetSurveyAnswerGroupByIdAsync(string brandId, int survId)
		{
			return await ApiGetMethod<SurveyDTO>($"survey/answ_group/{brandId}/{survId}");
		}

		public async Task<List<SurveyAnswerSelectionTypeDTO>?> GetAnswerSelectionsAsync(string brandId)
		{
			return await ApiGetMethod<List<SurveyAnswerSelectionTypeDTO>>($"survey/answ_selection_type/{brandId}");
		}

		public async Task<IEnumerable<SurveyQuestionDTO>?> GetSurveyQuestionsAsync(string brandId)
		{
			return await ApiGetMethod<IEnumerable<SurveyQuestionDTO>>($"survey/question/{brandId}");
		}

		public async Task<IEnumerable<SurveyAnswerDTO>?> GetSurveyAnswersAsync(string brandId)
		{
			return await ApiGetMethod<IEnumerable<SurveyAnswerDTO>>($"survey/answ/{brandId}");
		}

		/// <summary>
		/// Creating an answer sends and receives the same SurveyAnswerDTO. Answer groups, questions
		/// and surveys instead post a separate create DTO.
		/// </summary>
		public async Task<SurveyAnswerDTO?> CreateAnswerAsync(SurveyAnswerDTO answ)
		{
			return await ApiPostMethod<SurveyAnswerDTO, SurveyAnswerDTO>($"survey/answ", answ);
		}

		public async Task<SurveyAnswerGroupDTO?> CreateAnswerGroupAsync(SurveyAnswerGroup_CreateDTO answ)
		{
			return await ApiPostMethod<SurveyAnswerGroupDTO, SurveyAnswerGroup_CreateDTO>($"survey/answ_group", answ);
		}

		/// <summary>
		/// Deletes for answer groups, answers and questions send the full DTO as the payload.
		/// DeleteSurveyAsync instead puts the survey id in the route.
		/// </summary>
		public async Task<bool> DeleteAnswerGroupAsync(SurveyAnswerGroupDTO surv)
		{
			return await ApiDeleteMethod<SurveyAnswerGroupDTO>("survey/answ_group", surv);
		}

        public async Task<bool> SaveAnswerGroupAsync(SurveyAnswerGroupDTO surv)
        {
			return await ApiPatchMethod<SurveyAnswerGroupDTO>($"survey/answ_group", surv);
        }

        public async Task<bool> SaveAnswerAsync(SurveyAnswerDTO ans)
        {
            return await ApiPatchMethod<SurveyAnswerDTO>($"survey/answ", ans);
        }

        public async Task<SurveyQuestionEditDataDTO?> GetSurveyQuestionEditDataAsync(string brandId)
		{
			return await ApiGetMethod<SurveyQuestionEditDataDTO>($"survey/question/{brandId}/editor_data");
		}

		public async Task<SurveyWithQuestionDTO?> GetSurveysWithOneQuestionAsync(string brandId, string questionId)
		{
			return await ApiGetMethod<SurveyWithQuestionDTO>($"survey/question/{brandId}/survey/{questionId}");
		}

		public async Task<bool> DeactivateSurveyQuestionAsync(List<int> survIds)
        {
			// The list of ids goes in the PATCH body of a single deactivate route, so one call
			// covers several records.
			return await ApiPatchMethod("survey/deactivate", survIds);
        }

        public async Task<SurveyEditDataDTO?> GetSurveyEditDataAsync(string brandId)
		{
			return await ApiGetMethod<SurveyEditDataDTO>($"survey/{brandId}/editor_data");
		}

		public async Task<SurveyQuestionDTO?> CreateSurveyQuestionAsync(SurveyQuestion_CreateDTO question)
		{
			return await ApiPostMethod<SurveyQuestionDTO, SurveyQuestion_CreateDTO>($"survey/question", question);
		}

		public async Task<bool> DeleteAnswerAsync(SurveyAnswerDTO ans)
		{
			return await ApiDeleteMethod<SurveyAnswerDTO>("survey/answ", ans);
		}

		public async Task<SurveyQuestionDTO?> GetSurveyQuestionByIdAsync(string brandId, int questionId)
		{
			return await ApiGetMethod<SurveyQuestionDTO>($"survey/question/{brandId}/{questionId}");
		}

		public async Task<bool> SaveSurveyQuestionAsync(SurveyQuestionDTO question)
		{
			return await ApiPatchMethod<SurveyQuestionDTO>($"survey/question", question);
		}

		public async Task<bool> DeleteSurveyQuestionAsync(SurveyQuestionDTO question)
		{
			return await ApiDeleteMethod<SurveyQuestionDTO>($"survey/question", question);
		}

        public async Task<SurveyDTO?> CreateSurveyAsync(Survey_CreateDTO survey)
        {
            return await ApiPostMethod<SurveyDTO, Survey_CreateDTO>("survey/", survey);
        }

        public async Task<bool> DeleteSurveyAsync(int survId)
        {
            // No body is sent; the survey id in the path identifies what to remove.
            return await ApiDeleteMethod($"survey/{survId}");
        }

        public async Task<bool> SaveSurveyAsync(SurveyDTO survey)
        {
            var apiToken = await this.GetAccessTokenAsync();
            var uriBuilder = new UriBuilder($"{this.Url}/{ApiVersion}/survey");
            var request = RequestHelperFactory.CreateRequest(HttpMethod.Patch, uriBuilder.ToString(), apiToken);

			// CamelCase property names are set explicitly here, so a property named Title is
			// written as title. The other hand-built requests in these repositories use
			// Newtonsoft's default naming.
			var json = JsonConvert.SerializeObject(survey, new JsonSerializerSettings
            {
                ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver()
            });

			request.Content = new StringContent(json, Encoding.UTF8, "application/json");

            var response = await Http.SendAsync(request);
            if (response.IsSuccessStatusCode)
                return true;

			// The body is read only on failure, because success returns true without inspecting
			// it.
			var content = await response.Content.ReadAsStringAsync();

			// An unparseable or empty body leaves errorMsg null and falls through to the generic
			// exception.
			var errorMsg = ReadErrorModel(content)?.Message;

			// Only a message with at least one non-whitespace character is used. A message of only
			// spaces falls through to the generic exception built from the whole response.
			if(!string.IsNullOrEmpty(errorMsg) && !string.IsNullOrWhiteSpace(errorMsg))
			{
				// The exception carries the API's own message together with the original status
				// code.
				throw new ApiException(response.StatusCode, errorMsg);
			}
			throw new ApiException(response);
        }

		public async Task<string?> GetSurveyPreviewUrl(SurveyPreviewDTO previewData)
		{
			// The posted preview data goes to the API, and the preview URL comes back as a string.
			return await ApiPostMethod<string?, SurveyPreviewDTO>("survey/preview_url", previewData);
		}
	}
}
