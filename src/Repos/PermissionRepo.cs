using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos;

/// <summary>
/// Does not derive from BaseRepo: it calls the identity API, from its own config key, and fetches
/// its token inline on every call.
/// </summary>
public class PermissionRepo : IPermissionRepo
{
    private readonly HttpClient _http;
    private readonly IConfiguration _config;
    private readonly IAccessTokenProvider _tokenProvider;
    private readonly AppStateService _appState;
    private string _url = string.Empty;
    private string _apiVersion = "v1.0";
    private string _token =  String.Empty;

    public PermissionRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, 
        AppStateService appState)
    {
        _config = config;
        _http = http;
        _tokenProvider = tokenProvider;
        _appState = appState;

        // If IdentityApi is missing from the configuration, _url is null and request URLs start
        // with "/v1.0".
        var endpointsSection = _config.GetSection("ApiEndpoints");   
        // Identity Api Url
        _url = endpointsSection.GetSection("IdentityApi").Value;
    }



    /// <inheritdoc cref="IPermissionRepo.GetPermissionsAsync" />
    /// <exception cref="ApiException"></exception>
    public async Task<List<PermissionDTO>> GetPermissionsAsync()
    {
        //make bearer token
        var tokenResult = await _tokenProvider.RequestAccessToken();
        // If no token can be obtained, the token from a previous call is reused, or an empty one
        // is sent on the first call; no redirect to login happens here.
        if (tokenResult.TryGetToken(out var token))
        {
            _token = token.Value;
        }

        // build request URI
        UriBuilder builder = new UriBuilder($"{_url}/{_apiVersion}/permission");


        //create the request message
        HttpRequestMessage httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Get, builder.ToString(), _token);

        //send the request and get back our http response 
        HttpResponseMessage response = await _http.SendAsync(httpRequestMessage);

        //get response content 
        var responseText = await response.Content.ReadAsStringAsync();
        if (response.IsSuccessStatusCode)
        {
            //try to parse returned json to a DTO
            List<PermissionDTO>? returned = JsonConvert.DeserializeObject<List<PermissionDTO>>(responseText);

            // A null body becomes an empty list so callers always get a list.
            return (returned == null) ? new List<PermissionDTO>() : returned;
        }
        // Any non-success status throws; the response text read above is not passed on.
        throw new ApiException(response);
    }
    /// <inheritdoc cref="IPermissionRepo.GetPermissionGroupsAsync" />
    /// <exception cref="ApiException"></exception>
    public async Task<List<PermissionGroupDTO>> GetPermissionGroupsAsync()
    {
        //make bearer token
        var tokenResult = await _tokenProvider.RequestAccessToken();
        // Same token handling as GetPermissionsAsync: a failed request keeps the last stored
        // token.
        if (tokenResult.TryGetToken(out var token))
        {
            _token = token.Value;
        }

        // build request URI
        UriBuilder builder = new UriBuilder($"{_url}/{_apiVersion}/permission/pg");


        //create the request message
        HttpRequestMessage httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Get, builder.ToString(), _token);

        //send the request and get back our http response 
        HttpResponseMessage response = await _http.SendAsync(httpRequestMessage);

        //get response content 
        var responseText = await response.Content.ReadAsStringAsync();
        if (response.IsSuccessStatusCode)
        {
            //try to parse returned json to a DTO
            List<PermissionGroupDTO>? returned = JsonConvert.DeserializeObject<List<PermissionGroupDTO>>(responseText);

            // A null body is returned as an empty list.
            return (returned == null) ? new List<PermissionGroupDTO>() : returned;
        }
        throw new ApiException(response);
    }

}
