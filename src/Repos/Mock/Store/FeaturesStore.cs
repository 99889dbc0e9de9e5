/*
 * Serves a fixed catalogue of eight billing features as mock data by keeping them as one JSON text
 * and deserializing it with Newtonsoft.Json whenever Features is read. Nothing is cached, so the
 * text is parsed again on every access and each caller gets its own fresh list and objects.
 * Changes a caller makes to the returned features are lost on the next read and never reach other
 * callers.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace App_ConsoleDx.Repos.Mock.Store;

/// <summary>
/// Coverage tools leave this class out of their reports because it holds only fixed sample data.
/// </summary>
[ExcludeFromCodeCoverage]
public static class FeaturesStore
{
    /// <summary>
    /// Each read builds a new list, so calling Features twice gives two lists that are equal in
    /// content but separate objects; cache the result in a local if it is used in a loop.
    /// </summary>
    public static List<Models.Feature> Features => JsonConvert.DeserializeObject<List<Models.Feature>>(featuresJson);
    /// <summary>
    /// The keys are camelCase while model properties are normally PascalCase, which Newtonsoft
    /// matches without regard to case by default. Most entries have an empty featurePermissions
    /// array, and feature 8 has two. A change here that breaks the JSON shows up only as an
    /// exception thrown from the Features getter, not at startup.
    /// </summary>
    private static readonly string featuresJson = "" +
            "[\r\n    {\r\n        \"featureId\": 1,\r\n        \"name\": \"Another new \",\r\n        \"brandLevel\": false,\r\n        \"monthlyCost\": 0.05,\r\n        \"glCode\": \"AN\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": []\r\n    },\r\n    {\r\n        \"featureId\": 2,\r\n        \"name\": \"New Feature\",\r\n        \"brandLevel\": false,\r\n        \"monthlyCost\": 0.23,\r\n        \"glCode\": \"NF\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": []\r\n    },\r\n    {\r\n        \"featureId\": 3,\r\n        \"name\": \"Delivery - Door Dash\",\r\n        \"brandLevel\": true,\r\n        \"monthlyCost\": 10,\r\n        \"glCode\": \"DDASH\",\r\n        \"providerType\": 1,\r\n        \"featurePermissions\": []\r\n    },\r\n    {\r\n        \"featureId\": 4,\r\n        \"name\": \"BI\",\r\n        \"brandLevel\": false,\r\n        \"monthlyCost\": 7.59,\r\n        \"glCode\": \"BI\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": [\r\n            {\r\n                \"permissionId\": \"0b9eec64-1df3-4fa5-a579-5824cf289412\"\r\n            }\r\n        ]\r\n    },\r\n    {\r\n        \"featureId\": 5,\r\n        \"name\": \"Loyalty\",\r\n        \"brandLevel\": true,\r\n        \"monthlyCost\": 10.11,\r\n        \"glCode\": \"LOY\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": []\r\n    },\r\n    {\r\n        \"featureId\": 6,\r\n        \"name\": \"Core Station\",\r\n        \"brandLevel\": false,\r\n        \"monthlyCost\": 59.99,\r\n        \"glCode\": \"CS\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": []\r\n    },\r\n    {\r\n        \"featureId\": 7,\r\n        \"name\": \"User Fee\",\r\n        \"brandLevel\": false,\r\n        \"monthlyCost\": 1.11,\r\n        \"glCode\": \"UF\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": []\r\n    },\r\n    {\r\n        \"featureId\": 8,\r\n        \"name\": \"Surveys\",\r\n        \"brandLevel\": false,\r\n        \"monthlyCost\": 12.15,\r\n        \"glCode\": \"SURV\",\r\n        \"providerType\": 0,\r\n        \"featurePermissions\": [\r\n            {\r\n                \"permissionId\": \"f7cd24be-2450-4ad9-8674-b1709adc4979\"\r\n            },\r\n            {\r\n                \"permissionId\": \"735623e3-ce50-434a-a5a9-b3e46b029d31\"\r\n            }\r\n        ]\r\n    }\r\n]"
            + "";
}
