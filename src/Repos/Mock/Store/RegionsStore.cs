/*
 * Supplies a fixed set of Region records by parsing an embedded JSON array of 51 entries: the 50
 * US states plus the District of Columbia. Data flows one way, from the string field through
 * Json.NET deserialization in the Regions getter to the caller. Nothing is cached, so every read
 * of Regions parses the text again and hands back independent objects. The string field is the
 * only shared state, and the getter depends on nothing else.
 */
using App_ConsoleDx.Models;
using Bogus;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store;

/// <summary>
/// Keeps this class out of code coverage measurement, so its lines neither raise nor lower coverage
/// figures.
/// </summary>
[ExcludeFromCodeCoverage]
public static class RegionsStore {
    /// <summary>
    /// Each access returns a new List with new Region objects. Callers may add, remove or edit
    /// entries without affecting other callers or later reads. Because two reads never share
    /// instances, reference equality between elements of separate reads is false, so compare by
    /// regionId or another value instead.
    /// </summary>
    public static List<Region> Regions {
        // The full text is parsed on every call, so code that reads Regions in a loop should keep
        // the result in a local variable.
        get {
            // Json.NET matches JSON keys to Region members by name, ignoring case by default. A
            // key such as "regionId" therefore binds only if the model has a member with that name
            // apart from case, and unmatched keys are skipped. Malformed text in the field
            // surfaces here as an exception when the property is read, not when the class loads.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<List<Region>>(_regionsJson);
        }
    }

    /// <summary>
    /// Because this is a verbatim literal, each doubled quote becomes one quote character in the
    /// JSON, and the whitespace before the opening bracket is ignored by the parser. Entries are
    /// sorted by name, which puts District of Columbia between Delaware and Florida, and the list
    /// keeps that order. Every entry has countryId 840, and each regionId is "US-" followed by
    /// abbr, as in "US-AL" with "AL". The field is public and can be reassigned, so new text
    /// changes what the next Regions read returns.
    /// </summary>
    public static string _regionsJson = @"            [
    {
        ""regionId"": ""US-AL"",
        ""countryId"": 840,
        ""name"": ""Alabama"",
        ""abbr"": ""AL""
    },
    {
        ""regionId"": ""US-AK"",
        ""countryId"": 840,
        ""name"": ""Alaska"",
        ""abbr"": ""AK""
    },
    {
        ""regionId"": ""US-AZ"",
        ""countryId"": 840,
        ""name"": ""Arizona"",
        ""abbr"": ""AZ""
    },
    {
        ""regionId"": ""US-AR"",
        ""countryId"": 840,
        ""name"": ""Arkansas"",
        ""abbr"": ""AR""
    },
    {
        ""regionId"": ""US-CA"",
        ""countryId"": 840,
        ""name"": ""California"",
        ""abbr"": ""CA""
    },
    {
        ""regionId"": ""US-CO"",
        ""countryId"": 840,
        ""name"": ""Colorado"",
        ""abbr"": ""CO""
    },
    {
        ""regionId"": ""US-CT"",
        ""countryId"": 840,
        ""name"": ""Connecticut"",
        ""abbr"": ""CT""
    },
    {
        ""regionId"": ""US-DE"",
        ""countryId"": 840,
        ""name"": ""Delaware"",
        ""abbr"": ""DE""
    },
    {
        ""regionId"": ""US-DC"",
        ""countryId"": 840,
        ""name"": ""District of Columbia"",
        ""abbr"": ""DC""
    },
    {
        ""regionId"": ""US-FL"",
        ""countryId"": 840,
        ""name"": ""Florida"",
        ""abbr"": ""FL""
    },
    {
        ""regionId"": ""US-GA"",
        ""countryId"": 840,
        ""name"": ""Georgia"",
        ""abbr"": ""GA""
    },
    {
        ""regionId"": ""US-HI"",
        ""countryId"": 840,
        ""name"": ""Hawaii"",
        ""abbr"": ""HI""
    },
    {
        ""regionId"": ""US-ID"",
        ""countryId"": 840,
        ""name"": ""Idaho"",
        ""abbr"": ""ID""
    },
    {
        ""regionId"": ""US-IL"",
        ""countryId"": 840,
        ""name"": ""Illinois"",
        ""abbr"": ""IL""
    },
    {
        ""regionId"": ""US-IN"",
        ""countryId"": 840,
        ""name"": ""Indiana"",
        ""abbr"": ""IN""
    },
    {
        ""regionId"": ""US-IA"",
        ""countryId"": 840,
        ""name"": ""Iowa"",
        ""abbr"": ""IA""
    },
    {
        ""regionId"": ""US-KS"",
        ""countryId"": 840,
        ""name"": ""Kansas"",
        ""abbr"": ""KS""
    },
    {
        ""regionId"": ""US-KY"",
        ""countryId"": 840,
        ""name"": ""Kentucky"",
        ""abbr"": ""KY""
    },
    {
        ""regionId"": ""US-LA"",
        ""countryId"": 840,
        ""name"": ""Louisiana"",
        ""abbr"": ""LA""
    },
    {
        ""regionId"": ""US-ME"",
        ""countryId"": 840,
        ""name"": ""Maine"",
        ""abbr"": ""ME""
    },
    {
        ""regionId"": ""US-MD"",
        ""countryId"": 840,
        ""name"": ""Maryland"",
        ""abbr"": ""MD""
    },
    {
        ""regionId"": ""US-MA"",
        ""countryId"": 840,
        ""name"": ""Massachusetts"",
        ""abbr"": ""MA""
    },
    {
        ""regionId"": ""US-MI"",
        ""countryId"": 840,
        ""name"": ""Michigan"",
        ""abbr"": ""MI""
    },
    {
        ""regionId"": ""US-MN"",
        ""countryId"": 840,
        ""name"": ""Minnesota"",
        ""abbr"": ""MN""
    },
    {
        ""regionId"": ""US-MS"",
        ""countryId"": 840,
        ""name"": ""Mississippi"",
        ""abbr"": ""MS""
    },
    {
        ""regionId"": ""US-MO"",
        ""countryId"": 840,
        ""name"": ""Missouri"",
        ""abbr"": ""MO""
    },
    {
        ""regionId"": ""US-MT"",
        ""countryId"": 840,
        ""name"": ""Montana"",
        ""abbr"": ""MT""
    },
    {
        ""regionId"": ""US-NE"",
        ""countryId"": 840,
        ""name"": ""Nebraska"",
        ""abbr"": ""NE""
    },
    {
        ""regionId"": ""US-NV"",
        ""countryId"": 840,
        ""name"": ""Nevada"",
        ""abbr"": ""NV""
    },
    {
        ""regionId"": ""US-NH"",
        ""countryId"": 840,
        ""name"": ""New Hampshire"",
        ""abbr"": ""NH""
    },
    {
        ""regionId"": ""US-NJ"",
        ""countryId"": 840,
        ""name"": ""New Jersey"",
        ""abbr"": ""NJ""
    },
    {
        ""regionId"": ""US-NM"",
        ""countryId"": 840,
        ""name"": ""New Mexico"",
        ""abbr"": ""NM""
    },
    {
        ""regionId"": ""US-NY"",
        ""countryId"": 840,
        ""name"": ""New York"",
        ""abbr"": ""NY""
    },
    {
        ""regionId"": ""US-NC"",
        ""countryId"": 840,
        ""name"": ""North Carolina"",
        ""abbr"": ""NC""
    },
    {
        ""regionId"": ""US-ND"",
        ""countryId"": 840,
        ""name"": ""North Dakota"",
        ""abbr"": ""ND""
    },
    {
        ""regionId"": ""US-OH"",
        ""countryId"": 840,
        ""name"": ""Ohio"",
        ""abbr"": ""OH""
    },
    {
        ""regionId"": ""US-OK"",
        ""countryId"": 840,
        ""name"": ""Oklahoma"",
        ""abbr"": ""OK""
    },
    {
        ""regionId"": ""US-OR"",
        ""countryId"": 840,
        ""name"": ""Oregon"",
        ""abbr"": ""OR""
    },
    {
        ""regionId"": ""US-PA"",
        ""countryId"": 840,
        ""name"": ""Pennsylvania"",
        ""abbr"": ""PA""
    },
    {
        ""regionId"": ""US-RI"",
        ""countryId"": 840,
        ""name"": ""Rhode Island"",
        ""abbr"": ""RI""
    },
    {
        ""regionId"": ""US-SC"",
        ""countryId"": 840,
        ""name"": ""South Carolina"",
        ""abbr"": ""SC""
    },
    {
        ""regionId"": ""US-SD"",
        ""countryId"": 840,
        ""name"": ""South Dakota"",
        ""abbr"": ""SD""
    },
    {
        ""regionId"": ""US-TN"",
        ""countryId"": 840,
        ""name"": ""Tennessee"",
        ""abbr"": ""TN""
    },
    {
        ""regionId"": ""US-TX"",
        ""countryId"": 840,
        ""name"": ""Texas"",
        ""abbr"": ""TX""
    },
    {
        ""regionId"": ""US-UT"",
        ""countryId"": 840,
        ""name"": ""Utah"",
        ""abbr"": ""UT""
    },
    {
        ""regionId"": ""US-VT"",
        ""countryId"": 840,
        ""name"": ""Vermont"",
        ""abbr"": ""VT""
    },
    {
        ""regionId"": ""US-VA"",
        ""countryId"": 840,
        ""name"": ""Virginia"",
        ""abbr"": ""VA""
    },
    {
        ""regionId"": ""US-WA"",
        ""countryId"": 840,
        ""name"": ""Washington"",
        ""abbr"": ""WA""
    },
    {
        ""regionId"": ""US-WV"",
        ""countryId"": 840,
        ""name"": ""West Virginia"",
        ""abbr"": ""WV""
    },
    {
        ""regionId"": ""US-WI"",
        ""countryId"": 840,
        ""name"": ""Wisconsin"",
        ""abbr"": ""WI""
    },
    {
        ""regionId"": ""US-WY"",
        ""countryId"": 840,
        ""name"": ""Wyoming"",
        ""abbr"": ""WY""
    }
]";
}
