using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Services;

/// <summary>
/// Hands the repos the current access token, or null when there is none.
/// </summary>
public class AccessTokenHandlerService
{
    private readonly IAccessTokenProvider _tokenProvider;

    public AccessTokenHandlerService(IAccessTokenProvider tokenProvider)
    {
        _tokenProvider = tokenProvider;
    }

    public async Task<string?> GetAccessTokenAsync()
    {
        var result = await _tokenProvider.RequestAccessToken();
        return result.TryGetToken(out var token) ? token.Value : null;
    }
}
