using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Repo layer interface for managing Surveys
    /// </summary>
    public interface ISurveyRepo
    {
        /// <summary>
        /// Gets Survey object from the Configuration API controller.
        /// </summary>
        /// <param name="brandId">
        /// <para>BrandID</para> --The unique ID of the brand to which the item belongs.</param>
        /// <param name="survId">Survey ID</param>
        /// <returns>A <see cref="SurveyDTO">SurveyDTO</see>, containing the properties of a Survey object.</returns>
        Task<SurveyDTO> GetSurveyByIdAsync(string brandId, int survId);
        
        /// <summary>
        /// Gets all of the Surveys information for the checkli around all the Surveys for each of the brands. 
        /// </summary>
        /// <param name="brandId">Brand ID to get the record of</param>
        /// <returns>IEnumerable<see cref="SurveyDTO"/>, a collection of Surveys for all the brands.</returns>
        Task<IEnumerable<SurveyDTO>> GetAllSurveysAsync(string brandId);

        /// <summary>
        /// Gets all of survey answer groups for a brand
        /// </summary>
        /// <param name="brandId">Brand Id to get survey answer groups for</param>
        /// <returns><see cref="SurveyAnswerGroupDTO"/> IEnumerable of data containers.</returns>
        Task<IEnumerable<SurveyAnswerGroupDTO>> GetAllSurveyAnswerGroupsAsync(string brandId);

        /// <summary>
        /// Gets a survey answer group by ID
        /// </summary>
        /// <param name="brandId">Brand to load survey asnwer group for</param>
        /// <param name="survId">ID of survey to fetch</param>
        Task<SurveyDTO> GetSurveyAnswerGroupByIdAsync(string brandId, int survId);

        /// <summary>
        /// Creates a new survey record
        /// </summary>
        /// <param name="survey">Basic information about the survey</param>
        Task<SurveyDTO> CreateSurveyAsync(Survey_CreateDTO survey);
        
        /// <summary>
        /// Posts new Survey attribute values to the Configuration API controller.
        /// </summary>
        /// <param name="survey">An updated <see cref="SurveyDTO"/>, containing the updated properties of a Survey.</param>
        /// <returns>True if the survey data was saved</returns>
        Task<bool> SaveSurveyAsync(SurveyDTO survey);
        

        /// <summary>
        /// Deactivates Survey Quesiton record in the Configuration API controller. (Soft delete)
        /// </summary>
        /// <param name="survIds">Unique ID of the surveys to deactivate.</param>
        /// <returns>True if the questions were deactivated</returns>
        Task<bool> DeactivateSurveyQuestionAsync(List<int> survIds);

        /// <summary>
        /// Deletes a survey by its ID; unlike the other survey calls, no brand ID is passed.
        /// </summary>
        Task<bool> DeleteSurveyAsync(int survId);

        /// <summary>
        /// Gets the preview URL for a survey
        /// </summary>
        /// <param name="previewData">Survey preview data container.</param>
        Task<string> GetSurveyPreviewUrl(SurveyPreviewDTO previewData);

        /// <summary>
        /// Gets a list of possible answer selection names and their IDs
        /// </summary>
        /// <param name="brandId">The brand Id to pull the data values for</param>
        Task<List<SurveyAnswerSelectionTypeDTO>> GetAnswerSelectionsAsync(string brandId);

        /// <summary>
        /// Gets all of the SurveyQuestions for a brand
        /// </summary>
        /// <param name="brandId">The brand id to fetch the survey questions for</param>
        Task<IEnumerable<SurveyQuestionDTO>> GetSurveyQuestionsAsync(string brandId);

        /// <summary>
        /// Gets one survey question of a brand by its ID.
        /// </summary>
        Task<SurveyQuestionDTO> GetSurveyQuestionByIdAsync(string brandId, int questionId);

        /// <summary>
        /// Gets the entire list of possible answer that could be assigned to a question for a brand
        /// </summary>
        /// <param name="brandId">Brand id to load data for</param>
        Task<IEnumerable<SurveyAnswerDTO>> GetSurveyAnswersAsync(string brandId);
        /// <summary>
        /// Creates a survey answer and returns the answer as saved.
        /// </summary>
        Task<SurveyAnswerDTO> CreateAnswerAsync(SurveyAnswerDTO answ);

        /// <summary>
        /// Creates an answer group from the create DTO and returns the full group DTO.
        /// </summary>
        Task<SurveyAnswerGroupDTO> CreateAnswerGroupAsync(SurveyAnswerGroup_CreateDTO answ);
        /// <summary>
        /// Deletes an answer group and returns true when it succeeded.
        /// </summary>
        Task<bool> DeleteAnswerGroupAsync(SurveyAnswerGroupDTO surv);
        /// <summary>
        /// Saves changes to an existing answer group and returns true when they were saved.
        /// </summary>
        Task<bool> SaveAnswerGroupAsync(SurveyAnswerGroupDTO surv);

        /// <summary>
        /// Saves changes to an existing answer and returns true when they were saved.
        /// </summary>
        Task<bool> SaveAnswerAsync(SurveyAnswerDTO ans);
        /// <summary>
        /// Deletes an answer and returns true when it succeeded.
        /// </summary>
        Task<bool> DeleteAnswerAsync(SurveyAnswerDTO ans);

        /// <summary>
        /// Gets data needed to do a survey question edit
        /// </summary>
        /// <param name="brandId">The unique ID of the brand requested.</param>
        /// <returns>A <see cref="SurveyQuestionEditDataDTO">SurveyQuestionEditDTO</see>, a collection of information needed to define an edit object of SurveyQuestion for a brand.</returns>
        Task<SurveyQuestionEditDataDTO> GetSurveyQuestionEditDataAsync(string brandId);
        /// <summary>
        /// Gets the surveys that contain the given question; the question ID is passed as a string
        /// here.
        /// </summary>
        Task<SurveyWithQuestionDTO> GetSurveysWithOneQuestionAsync(string brandId, string questionId);

        /// <summary>
        /// Gets the data needed to edit a survey for a brand.
        /// </summary>
        Task<SurveyEditDataDTO> GetSurveyEditDataAsync(string brandId);
        /// <summary>
        /// Creates a survey question from the create DTO and returns the saved question.
        /// </summary>
        Task<SurveyQuestionDTO> CreateSurveyQuestionAsync(SurveyQuestion_CreateDTO question);

        /// <summary>
        /// Saves changes to an existing question and returns true when they were saved.
        /// </summary>
        Task<bool> SaveSurveyQuestionAsync(SurveyQuestionDTO question);
        /// <summary>
        /// Deletes a question and returns true when it succeeded.
        /// </summary>
        Task<bool> DeleteSurveyQuestionAsync(SurveyQuestionDTO question);
    }
}
