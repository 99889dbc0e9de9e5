// Stand-in for the brand's back end: signs its tokens (RS256 JWTs, by hand) and checks incoming bearer tokens.
using System.Buffers.Text;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace ConsoleServer;

public class TokenIssuer
{
    public const string Issuer = Program.Url;
    public const string Kid = "console-server";
    public const int Lifetime = 3600;
    private readonly RSA _rsa = RSA.Create(2048);
    private readonly Db _db;

    public TokenIssuer(Db db) => _db = db;

    /// <summary>The access token the APIs accept: sub = user id, role = the permission codes of the user's roles.</summary>
    public string CreateAccessToken(string userId) =>
        Sign(new JsonObject { ["sub"] = userId, ["role"] = new JsonArray(_db.PermissionCodes(userId).Select(c => (JsonNode)c!).ToArray()), ["aud"] = "console-api" });

    public string CreateIdToken(string userId, string clientId, string? nonce)
    {
        var u = _db.FindUser(userId)!;
        return Sign(new JsonObject { ["sub"] = userId, ["name"] = $"{u.FirstName} {u.LastName}", ["email"] = u.Email, ["nonce"] = nonce, ["aud"] = clientId });
    }

    public JsonObject Jwk
    {
        get
        {
            var p = _rsa.ExportParameters(false);
            return new JsonObject { ["kty"] = "RSA", ["use"] = "sig", ["alg"] = "RS256", ["kid"] = Kid, ["n"] = Base64Url.EncodeToString(p.Modulus), ["e"] = Base64Url.EncodeToString(p.Exponent) };
        }
    }

    private string Sign(JsonObject claims)
    {
        var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        claims["iss"] = Issuer;
        claims["iat"] = now;
        claims["exp"] = now + Lifetime;
        var head = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(new { alg = "RS256", typ = "JWT", kid = Kid }));
        var body = Base64Url.EncodeToString(JsonSerializer.SerializeToUtf8Bytes(claims));
        var sig = _rsa.SignData(Encoding.ASCII.GetBytes(head + "." + body), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
        return head + "." + body + "." + Base64Url.EncodeToString(sig);
    }

    /// <summary>The sub of a valid (signed here, not expired) "Bearer ..." header value, else null.</summary>
    public string? Validate(string? authorization)
    {
        var parts = (authorization ?? "").Replace("Bearer ", "").Split('.');
        if (parts.Length != 3) return null;
        try
        {
            if (!_rsa.VerifyData(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]), Base64Url.DecodeFromChars(parts[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1))
                return null;
            var claims = JsonNode.Parse(Base64Url.DecodeFromChars(parts[1]))!;
            return (long)claims["exp"]! > DateTimeOffset.UtcNow.ToUnixTimeSeconds() ? (string?)claims["sub"] : null;
        }
        catch (FormatException) { return null; }
    }

    /// <summary>The APIs (/identity, /console, /moms) need a valid bearer token: 401 without one.</summary>
    public async Task Authenticate(HttpContext ctx, RequestDelegate next)
    {
        var p = ctx.Request.Path;
        if (p.StartsWithSegments("/identity") || p.StartsWithSegments("/console") || p.StartsWithSegments("/moms"))
        {
            var sub = Validate(ctx.Request.Headers.Authorization);
            if (sub == null)
            {
                ctx.Response.StatusCode = 401;
                return;
            }
            ctx.Items["sub"] = sub;
        }
        await next(ctx);
    }
}

public static class HttpContextExtensions
{
    /// <summary>The signed-in user's id (sub of the bearer token).</summary>
    public static string UserId(this HttpContext ctx) => (string)ctx.Items["sub"]!;
}
