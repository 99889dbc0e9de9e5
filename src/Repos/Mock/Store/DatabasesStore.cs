/*
 * Supplies a fixed list of four database records by deserializing an embedded JSON array with
 * Newtonsoft.Json on each read of DaltatixDatabases. The records form two primary/secondary pairs,
 * 100/101 and 120/121, with the isPrimary flag marking which record of each pair is primary.
 */
using App_ConsoleDx.Models;
using Newtonsoft.Json;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
    [ExcludeFromCodeCoverage]
    public static class DatabasesStore
    {
        /// <summary>
        /// Readonly, so the embedded JSON cannot be reassigned after static initialization. Its
        /// camelCase keys bind to DaltatixDatabase properties through Json.NET's case-insensitive
        /// name matching.
        /// </summary>
        private static readonly string databasesJson = @"            [
    {
        ""databaseId"": 100,
        ""dbName"": ""Daltatix Test Primary"",
        ""conString"": ""ENCRYPTED_CONNECTION_STRING_PLACEHOLDER"",
        ""isPrimary"": true
    },
    {
        ""databaseId"": 101,
        ""dbName"": ""Daltatix Test Secondary"",
        ""conString"": ""ENCRYPTED_CONNECTION_STRING_PLACEHOLDER"",
        ""isPrimary"": false
    },
    {
        ""databaseId"": 120,
        ""dbName"": ""Daltatix QA Primary"",
        ""conString"": ""ENCRYPTED_CONNECTION_STRING_PLACEHOLDER"",
        ""isPrimary"": true
    },
    {
        ""databaseId"": 121,
        ""dbName"": ""Daltatix QA Secondary"",
        ""conString"": ""ENCRYPTED_CONNECTION_STRING_PLACEHOLDER"",
        ""isPrimary"": false
    }
]";
        public static List<DaltatixDatabase> DaltatixDatabases
        {
            get
            {
                // Parsed on every read, so each caller gets fresh DaltatixDatabase objects and
                // edits to one list never affect another.
                return JsonConvert.DeserializeObject<List<DaltatixDatabase>>(databasesJson);
            }
        }
    }
}
