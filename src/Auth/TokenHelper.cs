/*
 * Reads one top-level claim from a JWT access token by decoding its payload segment and looking
 * the name up in the resulting JSON object.
 */
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using System.Text.Json;

namespace App_ConsoleDx.Auth
{
    public static class TokenHelper
    {
        public static object GetClaim(AccessToken token, string claim)
        {
            // The second dot-separated segment is the payload, so a value with no dot throws here.
            var payload = token.Value.Split(".")[1];
            // Converts base64url to base64 and pads to a multiple of four, e.g. length 10 gives
            // (4-2)%4=2 '=' characters and length 8 gives none.
            var base64Json = payload.Replace('-', '+').Replace('_', '/').PadRight(payload.Length + (4 - (payload.Length % 4)) % 4, '=');
            var decodedJson = Convert.FromBase64String(base64Json);

            var userMetadata = JsonSerializer.Deserialize<IDictionary<string, object>>(decodedJson);
            if (userMetadata == null)
                return null;

            // Returns null for an absent claim; present values arrive as JsonElement when
            // deserialized to object.
            if (!userMetadata.TryGetValue(claim, out object value))
                return null;

            return value;
        }
    }
}
