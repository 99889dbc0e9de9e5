/*
 * Accepts only absolute URLs whose scheme is http or https.
 */
namespace Lib_Common.Shared;

public static class HttpUtil
{
    public static bool IsValidStoreUrl(string url) =>
        Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
}
