using App_ConsoleDx.Services;
using Lib_Common.Error;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Net;
using System.Net.Http.Headers;

namespace App_ConsoleDx.Repos.Shared
{
    /// <summary>
    /// Base repository class handling API calls. 
    /// </summary>
    public abstract class BaseRepo
    {
        /// <summary>
        /// Shared base for all HTTP repos: picks the endpoint, attaches the bearer token and turns
        /// failures into ApiException.
        /// </summary>
        protected readonly HttpClient Http;
        protected readonly IConfiguration Config;
        protected readonly IAccessTokenProvider TokenProvider;
        private readonly AccessTokenHandlerService _tokenHandler;

        protected string ApiVersion = "v1.0";
        protected string Token = string.Empty;
        protected string Url = string.Empty;

        public BaseRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler, bool isIdentity = false)
        {
            Config = config;
            Http = http;
            TokenProvider = tokenProvider;
            _tokenHandler = tokenHandler;

            var urlSection = Config.GetSection("ApiEndpoints");
            // The "ApiEndpoints" config section must hold IdentityApi or ConsoleApi; a missing
            // value leaves Url null and the built URI has no host.
            Url = (isIdentity) ? urlSection.GetSection("IdentityApi").Value : urlSection.GetSection("ConsoleApi").Value;
        }

        // ****************************************
        // *** GENERAL API CALL METHODS
        // ****************************************
        /// <summary>
        /// ApiGetMethod common method encapsulates the GET method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        protected async Task<T?> ApiGetMethod<T>(string requestUriFragment)
        {
            return await SendRequestAsync<T, object>(HttpMethod.Get, requestUriFragment);
        }

        /// <summary>
        /// ApiPutMethod common method encapsulates the PUT method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request or object of the same T type.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        protected async Task<T?> ApiPutMethod<T>(string requestUriFragment)
        {
            return await SendRequestAsync<T, object>(HttpMethod.Put, requestUriFragment);
        }

        /// <summary>
        /// ApiPutMethod common method encapsulates the PUT method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request or object of the same T type.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL.</param>
        /// <param name="item">Object which is sent.</param>
        protected async Task<T?> ApiPutMethod<T,K>(string requestUriFragment, K item)
        {
            return await SendRequestAsync<T, K>(HttpMethod.Put, requestUriFragment, item);
        }

        /// <summary>
        /// ApiPostMethod common method encapsulates the POST method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        /// <param name="item">Object which is sent to the API.</param>
        protected async Task<bool> ApiPostMethod<K>(string requestUriFragment, K item)
        {
            return await SendRequestAsync<bool, K>(HttpMethod.Post, requestUriFragment, item, true);
        }

        /// <summary>
        /// ApiPostMethod common method encapsulates the POST method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        /// <param name="item">Object which is sent to the API.</param>
        protected async Task<T?> ApiPostMethod<T, K>(string requestUriFragment, K item)
        {
            return await SendRequestAsync<T, K>(HttpMethod.Post, requestUriFragment, item);
        }

        /// <summary>
        /// ApiPatchMethod common method encapsulates the PATCH method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        /// <param name="item">Object which is sent to the API.</param>
        protected async Task<bool> ApiPatchMethod<K>(string requestUriFragment, K item)
        {
            return await SendRequestAsync<bool, K>(HttpMethod.Patch, requestUriFragment, item, true);
        }

        /// <summary>
        /// ApiPatchMethod common method encapsulates the PATCH method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        /// <param name="item">Object which is sent to the API.</param>
        protected async Task<T?> ApiPatchMethod<T, K>(string requestUriFragment, K item)
        {
            return await SendRequestAsync<T, K>(HttpMethod.Patch, requestUriFragment, item);
        }

        /// <summary>
        /// ApiDeleteMethod common method encapsulates the DELETE method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        protected async Task<bool> ApiDeleteMethod(string requestUriFragement)
        {
            return await SendRequestAsync<bool, object>(HttpMethod.Delete, requestUriFragement, null, true);
        }

        /// <summary>
        /// ApiDeleteMethod common method encapsulates the DELETE method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        protected async Task<bool> ApiDeleteMethod<K>(string requestUriFragement, K item)
        {
            return await SendRequestAsync<bool, K>(HttpMethod.Delete, requestUriFragement, item, true);
        }

        /// <summary>
        /// ApiDeleteMethod common method encapsulates the DELETE method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        protected async Task<T?> ApiDeleteMethod<T>(string requestUriFragement)
        {
            return await SendRequestAsync<T, object>(HttpMethod.Delete, requestUriFragement);
        }

        /// <summary>
        /// ApiDeleteMethod common method encapsulates the DELETE method.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        protected async Task<T?> ApiDeleteMethod<T,K>(string requestUriFragement, K item)
        {
            return await SendRequestAsync<T, K>(HttpMethod.Delete, requestUriFragement, item);
        }

        /// <summary>
        /// Sends a request to a http client.
        /// </summary>
        /// <typeparam name="T">Class to be returned as a result of the request.</typeparam>
        /// <typeparam name="K">Class to be sent as a request content</typeparam>
        /// <param name="method">Http method to be invoked.</param>
        /// <param name="requestUriFragment">Request URI fragment which is a request for resource at URL</param>
        /// <param name="item">Object which is sent to the API.</param>
        /// <returns>Http response message from API providing the model requested.</returns>
        protected async Task<T?> SendRequestAsync<T, K>(HttpMethod method, string requestUriFragment, K item = default, bool isNoContentExpected = false)
        {
            var token = await GetAccessTokenAsync();
            var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/{requestUriFragment}");
            var httpRequestMessage = RequestHelperFactory.CreateRequest(method, uriBuilder.ToString(), token);

            // No body is attached for a null item, so GETs and body-less DELETEs send no content.
            if (item != null)
            {
                var json = JsonConvert.SerializeObject(item);
                httpRequestMessage.Content = new StringContent(json, System.Text.Encoding.UTF8, "application/json");
            }

            var response = await Http.SendAsync(httpRequestMessage);
            if (response.IsSuccessStatusCode)
            {
                // Request some other response than the response body - usually bool when insert/update/delete/save is done, or (sometimes) when an object is saved
                if (isNoContentExpected && response.StatusCode == HttpStatusCode.NoContent)
                {
                    return (T)Convert.ChangeType(true, typeof(T));
                }

                // Normal request where an object is being returned
                return JsonConvert.DeserializeObject<T>(await response.Content.ReadAsStringAsync());
            }
            // Error bodies are read as ErrorModelDTO; a non-JSON body leaves the message empty
            // and falls through to the status-only ApiException.
            var message = ReadErrorModel(await response.Content.ReadAsStringAsync())?.Message;
            // A blank or whitespace message falls back to the status-only ApiException, so the
            // handler shows the status text.
            if (!string.IsNullOrEmpty(message) && !string.IsNullOrWhiteSpace(message))
            {
                throw new ApiException(response.StatusCode, message);
            }

            throw new ApiException(response);
        }

        // Special handling of ApiPostImageMethod
        protected async Task<string?> ApiPostImageMethod(string requestUriFragment, byte[] item)
        {
            var token = await GetAccessTokenAsync();
            var uriBuilder = new UriBuilder($"{Url}/{ApiVersion}/{requestUriFragment}");
            var httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Post, uriBuilder.ToString(), token);
            // Raw bytes are sent labelled image/jpeg whatever the actual format.
            httpRequestMessage.Content = new ByteArrayContent(item); 
            httpRequestMessage.Content.Headers.ContentType = new MediaTypeHeaderValue("image/jpeg");
            var response = await Http.SendAsync(httpRequestMessage);
            if (response.IsSuccessStatusCode)
            {
                // The server returns a JSON string, so the surrounding quotes are stripped by hand
                // instead of deserializing.
                return (await response.Content.ReadAsStringAsync()).Trim('\"');
            }
            var message = ReadErrorModel(await response.Content.ReadAsStringAsync())?.Message;
            if (!string.IsNullOrEmpty(message) && !string.IsNullOrWhiteSpace(message))
            {
                throw new ApiException(response.StatusCode, message);
            }

            throw new ApiException(response);
        }

        // ****************************************
        // HELPER METHODS
        // ****************************************

        protected async Task<string?> GetAccessTokenAsync()
        {
            return await _tokenHandler.GetAccessTokenAsync(); 
        }

        /// <summary>
        /// Reads an error body as ErrorModelDTO. A body that is not JSON, such as a proxy's plain
        /// text or HTML page, gives null.
        /// </summary>
        protected static ErrorModelDTO? ReadErrorModel(string body)
        {
            try
            {
                return JsonConvert.DeserializeObject<ErrorModelDTO>(body);
            }
            catch (JsonException)
            {
                return null;
            }
        }
    }
}
