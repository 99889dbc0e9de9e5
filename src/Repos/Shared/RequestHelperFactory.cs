using System.Net.Http.Headers;

namespace App_ConsoleDx.Repos.Shared
{
    /// <summary>
    /// A factory class providing methods with http mthods and header for the http request.
    /// </summary>
    public static class RequestHelperFactory
    {
        public static HttpRequestMessage CreateRequest(HttpMethod method, string? url, string? token)
        {
            var request = new HttpRequestMessage(method, url);
            // A new request has no headers to clear; bearer auth and a JSON Accept are set on
            // every call, even with a null token.
            request.Headers.Clear();
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", token);
            request.Headers.Add("Accept", "application/json");
            return request;
        }
    }
}
