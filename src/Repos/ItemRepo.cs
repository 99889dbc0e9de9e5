using System.Net.Http.Headers;
using System.Text;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Services;
using Lib_Common.Error;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Newtonsoft.Json;

namespace App_ConsoleDx.Repos;

public class ItemRepo : BaseRepo, IItemRepo
{
    /// <inheritdoc cref="BaseRepo" />
    /// <exception cref="ArgumentNullException"></exception>
    public ItemRepo(HttpClient http, IConfiguration config, IAccessTokenProvider tokenProvider, AccessTokenHandlerService tokenHandler)
        : base(http, config, tokenProvider, tokenHandler, false)
    { }

    /// <inheritdoc cref="IItemRepo.GetItemCategoriesAsync(string, int)" />
    public async Task<List<ItemCategoryDTO>> GetItemCategoriesAsync(string brandId, int priceGroupId)
    {
        return await ApiGetMethod<List<ItemCategoryDTO>>($"itemcategory/{brandId}/pricegroup/{priceGroupId}");
    }

    /// <summary>
    /// Uses a hand-built POST instead of the base helpers because the store keys travel as a JSON
    /// body, not in the URL, and because API error messages are surfaced here.
    /// </summary>
    public async Task<List<MenuDTO>> GetMenusAsync(string brandId, string[] storeKeys)
    {
        MenusRequestDTO req = new()
        {
            BrandId = brandId,
            Stores = storeKeys
        };

        //make bearer token
        var token = await GetAccessTokenAsync();

        // build request URI
        UriBuilder builder = new UriBuilder($"{Url}/{ApiVersion}/item/menus");

        //create the request message
        HttpRequestMessage httpRequestMessage = RequestHelperFactory.CreateRequest(HttpMethod.Post, builder.ToString(), token);

        //post content
        string json = JsonConvert.SerializeObject(req);

        //add json content to request
        httpRequestMessage.Content = new StringContent(json, Encoding.UTF8, "application/json");

        //send the request and get back our http response 
        HttpResponseMessage response = await Http.SendAsync(httpRequestMessage);

        if (response.IsSuccessStatusCode)
        {
            //get response content 
            string responseText = await response.Content.ReadAsStringAsync();

            //try to parse returned json to a DTO
            List<MenuDTO>? returned = JsonConvert.DeserializeObject<List<MenuDTO>>(responseText);

            // Can be null if the API returns the JSON literal null.
            return returned;
        }
        else
        {
            //throw special exception with error returned from API if it sent one
            var responseText = await response.Content.ReadAsStringAsync();
            // A non-JSON error body gives no DTO, so the exception is built from the response.
            var dto = ReadErrorModel(responseText);
            // The API message is used only when it holds visible text; otherwise the exception is
            // built from the response itself.
            if ((dto?.Message is string s) && !string.IsNullOrEmpty(s) && !string.IsNullOrWhiteSpace(s))
            {
                throw new ApiException(response.StatusCode, s);
            }

            //throw with status and message created from url/response 
            throw new ApiException(response);
        }
    }

    /// <inheritdoc cref="IItemRepo.GetItemsAsync(string, int)" />
    public async Task<List<ItemDTO>> GetItemsAsync(string brandId, int menuId)
    {
        return await ApiGetMethod<List<ItemDTO>>($"item/{brandId}/items/{menuId}");
    }
}
