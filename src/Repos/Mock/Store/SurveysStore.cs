/*
 * Supplies fixed survey data for a mock repository: each public property parses an embedded JSON
 * literal with Newtonsoft.Json into the shared DTO types. Because the properties are
 * expression-bodied, every read parses again and returns new objects, so a caller's edits never
 * carry over to the next read. No state is shared between the properties, and they can be read in
 * any order.
 */
using Lib_Common.Shared.Dto;

using Newtonsoft.Json;

using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
    [ExcludeFromCodeCoverage]
    public static partial class SurveysStore
    {
        /// <summary>
        /// Four survey entries whose ids appear as 1, 2, 10, 7, not sorted; deserialization keeps
        /// this written order.
        /// </summary>
        private static readonly string _getSurveysJson = @"
      [ 
      {
       ""guid"": ""7f83af68-8b65-4cfa-b723-25fd57b50c94"",
       ""id"": 1,
       ""name"": ""Сотрудники после 1-го месяца"",
       ""active"": false,
       ""pollsTotal"": 1,
       ""timeCreate"": ""2023-09-23T12:09:15.949+03:00"",
       ""timeEdit"": ""2023-09-23T12:09:15.949+03:00""
      },
      {
       ""guid"": ""992c7036-8266-4c79-9dfc-485e8fd3bbde"",
       ""id"": 2,
       ""name"": ""Сотрудники после 2-го месяца"",
       ""active"": false,
       ""pollsTotal"": 2,
       ""timeCreate"": ""2023-09-23T12:09:15.949+03:00"",
       ""timeEdit"": ""2023-09-23T12:09:15.949+03:00""
      },
      {
       ""guid"": ""f72e4968-34c8-4410-9967-8d4f13f04acf"",
       ""id"": 10,
       ""name"": ""Тест-п"",
       ""active"": false,
       ""pollsTotal"": 0,
       ""timeCreate"": ""2023-09-23T12:09:15.949+03:00"",
       ""timeEdit"": ""2023-09-26T13:58:04.100564+03:00""
      },
      {
       ""guid"": ""1e68df85-fbc7-4a42-a528-ef78f812ab23"",
       ""id"": 7,
       ""name"": ""Тест4"",
       ""active"": false,
       ""pollsTotal"": 5,
       ""timeCreate"": ""2023-09-23T12:09:15.949+03:00"",
       ""timeEdit"": ""2023-09-20T20:52:49.637957+03:00""
      }
      ]      
      ";

        /// <summary>
        /// Parsed on every access; Newtonsoft matches JSON keys to members case-insensitively by
        /// default, so camelCase keys such as pollsTotal can bind to PascalCase members.
        /// </summary>
        public static IEnumerable<SurveyDTO> GetSurveys => JsonConvert.DeserializeObject<IEnumerable<SurveyDTO>>(_getSurveysJson);

        private static readonly string _getSurveyEditDataJson = @"
      {
        ""create"": {
          ""name"": true,
          ""tag"": true,
          ""orgGuid"": true,
          ""orgName"": true,
          ""teamGuid"": true,
          ""teamName"": true,
          ""pollTriggers"": true,
          ""scope"": true,
          ""scopeEmployeesGuids"": true,
          ""scopePositionsGuids"": true
        }
      }
      ";

        /// <summary>
        /// Every flag in the create section is true, so a consumer checking any of these flags sees
        /// it enabled.
        /// </summary>
        public static SurveyEditDataDTO SurveyEditData => JsonConvert.DeserializeObject<SurveyEditDataDTO>(_getSurveyEditDataJson);

        private static readonly string _createSurveyNotActiveJson = @"
      {
        ""guid"": ""d2ae5a10-3781-4bfa-9e1b-6ea976d101c3"",
        ""id"": 3,
        ""timeCreate"": ""2023-09-16T10:04:57.587+03:00"",
        ""timeEdit"": ""2023-09-21T09:29:15.683856+03:00""
      }
      ";

        /// <summary>
        /// The JSON holds only identity and timestamps, so every other SurveyDTO member stays at
        /// its default, such as null or false.
        /// </summary>
        public static SurveyDTO CreateSurvey => JsonConvert.DeserializeObject<SurveyDTO>(_createSurveyNotActiveJson);


        private static readonly string _getEditSurveyJson = @"
      {
        ""guid"": ""7f83af68-8b65-4cfa-b723-25fd57b50c94"",
        ""id"": 7,
        ""name"": ""Сотрудники после 1-го месяца"",
        ""active"": false,
        ""orgGuid"": ""5da97ef2-f35b-4497-8cc2-153678f8105b"",
        ""orgName"": ""ООО Пример"",
        ""pollTriggers"": [
          {
            ""trigger"": ""employee_birthday"",
            ""params"": {
              ""delay_days"": ""0.5"",
              ""repeat_max_times"": ""2""
            }
          }
        ],
        ""scope"": {
          ""type"": ""all"",
          ""positionsGuids"": [
            ""string""
          ],
          ""employeesGuids"": [
            ""string""
          ]
        },
        ""timeCreate"": ""2023-09-16T10:04:57.587+03:00"",
        ""timeEdit"": ""2023-09-20T20:52:49.637957+03:00"",
        ""status"": ""3000-10"",
        ""pollsTotal"": 5,
        ""pollsTotalDone"": 2
      }
      ";

        /// <summary>
        /// The trigger params are JSON strings, so a value like 0.5 reaches a string member
        /// unchanged, while Newtonsoft converts it if the target member is numeric.
        /// </summary>
        public static SurveyDTO GetEditSurvey => JsonConvert.DeserializeObject<SurveyDTO>(_getEditSurveyJson);
    }
}
