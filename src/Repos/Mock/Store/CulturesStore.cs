/*
 * Supplies a fixed two-item culture list by deserializing an embedded JSON array with
 * Newtonsoft.Json whenever Cultures is read.
 */
using App_ConsoleDx.Models;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
    [ExcludeFromCodeCoverage]
    public static class CulturesStore
    {
        /// <summary>
        /// The keys are camelCase, and Json.NET's default case-insensitive name matching binds them
        /// to Culture's properties.
        /// </summary>
        private static string culturesJson = @"            [
    {
        ""cultureCode"": ""en-US"",
        ""name"": ""English - United States"",
        ""rightToLeft"": false,
        ""sortingIndex"": 1,
        ""direction"": ""ltr""
    },
    {
        ""cultureCode"": ""es-MX"",
        ""name"": ""Spanish - Mexico"",
        ""rightToLeft"": false,
        ""sortingIndex"": 4,
        ""direction"": ""ltr""
    }
]";
        public static List<Culture> Cultures
        {
            get
            {
                // Entries come back in array order; sortingIndex is not applied here.
                return JsonConvert.DeserializeObject<List<Culture>>(culturesJson);
            }
        }
    }
}
