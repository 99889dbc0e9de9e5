/*
 * Supplies a fixed set of four countries by parsing an embedded JSON array with Newtonsoft.Json
 * whenever the list is requested.
 */
using App_ConsoleDx.Models;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store
{
	[ExcludeFromCodeCoverage]
    public static class CountriesStore
	{

		/// <summary>
		/// Each read parses the string again, so every caller gets a new list and can change it
		/// without affecting other callers or later reads.
		/// </summary>
		public static System.Collections.Generic.List<Country> Countries { get	{	return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Country>>(_countriesJson);}}
		/// <summary>
		/// Verbatim string, so each doubled quote is one JSON quote; the leading whitespace before
		/// the array is ignored by the parser.
		/// </summary>
		private static string _countriesJson = @"            [
    {
        ""countryId"": 124,
        ""name"": ""Canada"",
        ""alpha2"": ""CA"",
        ""alpha3"": ""CAN""
    },
    {
        ""countryId"": 434,
        ""name"": ""Mexico"",
        ""alpha2"": ""MX"",
        ""alpha3"": ""MEX""
    },
    {
        ""countryId"": 630,
        ""name"": ""Puerto Rico"",
        ""alpha2"": ""PR"",
        ""alpha3"": ""PRI""
    },
    {
        ""countryId"": 840,
        ""name"": ""United States of America"",
        ""alpha2"": ""US"",
        ""alpha3"": ""USA""
    }
]";
    }
}
