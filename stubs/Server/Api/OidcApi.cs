// Stand-in for the brand's back end: the OpenID Connect sign-in service (code flow + PKCE) the app's AddOidcAuthentication uses.
using System.Buffers.Text;
using System.Collections.Concurrent;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;

namespace ConsoleServer;

public class OidcApi : IApiArea
{
    private record Grant(string UserId, string ClientId, string? CodeChallenge, string? Nonce, string? Scope);

    private readonly ConcurrentDictionary<string, Grant> _codes = new();
    // Sign-in sessions (cookie "session" -> user id), so that the app's silent sign-in (prompt=none) works.
    private readonly ConcurrentDictionary<string, string> _sessions = new();

    public void Map(WebApplication app)
    {
        var db = app.Services.GetRequiredService<Db>();
        var tokens = app.Services.GetRequiredService<TokenIssuer>();

        app.MapGet("/.well-known/openid-configuration", (HttpContext ctx) =>
        {
            var b = $"{ctx.Request.Scheme}://{ctx.Request.Host}";
            return new JsonObject
            {
                ["issuer"] = TokenIssuer.Issuer,
                ["authorization_endpoint"] = b + "/connect/authorize",
                ["token_endpoint"] = b + "/connect/token",
                ["userinfo_endpoint"] = b + "/connect/userinfo",
                ["end_session_endpoint"] = b + "/connect/endsession",
                ["jwks_uri"] = b + "/.well-known/jwks",
                ["response_types_supported"] = new JsonArray("code"),
                ["grant_types_supported"] = new JsonArray("authorization_code"),
                ["subject_types_supported"] = new JsonArray("public"),
                ["id_token_signing_alg_values_supported"] = new JsonArray("RS256"),
                ["code_challenge_methods_supported"] = new JsonArray("S256"),
                ["scopes_supported"] = new JsonArray("openid", "profile", "email"),
            };
        });
        app.MapGet("/.well-known/jwks", () => new JsonObject { ["keys"] = new JsonArray(tokens.Jwk) });

        app.MapGet("/connect/authorize", (HttpContext ctx) =>
        {
            var q = ctx.Request.Query;
            var userId = _sessions.GetValueOrDefault(ctx.Request.Cookies["session"] ?? "");
            if (q["prompt"] == "none")
                return userId == null ? Redirect(ctx, "error=login_required") : Redirect(ctx, Issue(ctx, userId));
            return LoginPage(ctx, "");
        });
        app.MapPost("/connect/authorize", async (HttpContext ctx) =>
        {
            var f = await ctx.Request.ReadFormAsync();
            var user = db.SignIn(f["email"]!, f["password"]!);
            if (user == null) return LoginPage(ctx, "Wrong email or password.");
            var session = Guid.NewGuid().ToString("N");
            _sessions[session] = user.Id;
            ctx.Response.Cookies.Append("session", session, new CookieOptions { HttpOnly = true, SameSite = SameSiteMode.Lax });
            return Redirect(ctx, Issue(ctx, user.Id));
        });

        app.MapPost("/connect/token", async (HttpContext ctx) =>
        {
            var f = await ctx.Request.ReadFormAsync();
            // Unlike an OAuth 2.0 token endpoint, which must also match the request's client_id
            // and redirect_uri to those the code was issued for, this stub checks only the code
            // and its S256 verifier; a code issued without a code_challenge can never be redeemed
            // here, as its null challenge never equals the hash.
            if (f["grant_type"] != "authorization_code" || !_codes.TryRemove(f["code"].ToString(), out var g)
                || Base64Url.EncodeToString(SHA256.HashData(Encoding.ASCII.GetBytes(f["code_verifier"].ToString()))) != g.CodeChallenge)
                return Results.BadRequest(new { error = "invalid_grant" });
            return Results.Ok(new
            {
                id_token = tokens.CreateIdToken(g.UserId, g.ClientId, g.Nonce),
                access_token = tokens.CreateAccessToken(g.UserId),
                token_type = "Bearer",
                expires_in = TokenIssuer.Lifetime,
                scope = g.Scope,
            });
        });

        app.MapGet("/connect/userinfo", (HttpContext ctx) =>
        {
            var u = db.FindUser(tokens.Validate(ctx.Request.Headers.Authorization) ?? "");
            return u == null ? Results.Unauthorized() : Results.Ok(new { sub = u.Id, name = $"{u.FirstName} {u.LastName}", email = u.Email });
        });

        app.MapGet("/connect/endsession", (HttpContext ctx) =>
        {
            _sessions.TryRemove(ctx.Request.Cookies["session"] ?? "", out _);
            ctx.Response.Cookies.Delete("session");
            var to = ctx.Request.Query["post_logout_redirect_uri"].ToString();
            var state = ctx.Request.Query["state"].ToString();
            return string.IsNullOrEmpty(to) ? Results.Text("Signed out.") : Results.Redirect(state == "" ? to : $"{to}?state={Uri.EscapeDataString(state)}");
        });
    }

    private string Issue(HttpContext ctx, string userId)
    {
        var q = ctx.Request.Query;
        var code = Guid.NewGuid().ToString("N");
        _codes[code] = new Grant(userId, q["client_id"].ToString(), q["code_challenge"], q["nonce"], q["scope"]);
        return "code=" + code;
    }

    /// <summary>
    /// The redirect_uri is used as sent, with response_type and client_id unchecked, whereas an
    /// OAuth 2.0 authorization server validates them before redirecting.
    /// </summary>
    private static IResult Redirect(HttpContext ctx, string result)
    {
        var q = ctx.Request.Query;
        return Results.Redirect($"{q["redirect_uri"]}?{result}&state={Uri.EscapeDataString(q["state"].ToString())}");
    }

    private static IResult LoginPage(HttpContext ctx, string error) => Results.Content($"""
        <!DOCTYPE html>
        <html><head><title>Sign in</title></head>
        <body style="font-family:sans-serif;max-width:20em;margin:4em auto">
        <h2>Sign in</h2>
        <p style="color:#c00">{WebUtility.HtmlEncode(error)}</p>
        <form method="post" action="/connect/authorize{WebUtility.HtmlEncode(ctx.Request.QueryString.Value)}">
        <p><label>Email<br><input name="email" type="email" autofocus required></label></p>
        <p><label>Password<br><input name="password" type="password" required></label></p>
        <button type="submit">Sign in</button>
        </form></body></html>
        """, "text/html");
}
