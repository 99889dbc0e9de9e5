/*
 * Builds the signed-in user's claims principal, then requests an access token and copies its
 * "role" claim onto the identity as standard role claims. IAccessTokenProvider is resolved from
 * the service provider inside CreateUserAsync, not held as a field. A role value that is a JSON
 * array yields one claim per element, a single string yields one claim, and any other JSON kind
 * adds nothing. Unauthenticated principals are returned before any token is requested.
 */
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using Microsoft.Extensions.DependencyInjection;
using System.Security.Claims;
using System.Text.Json;

namespace App_ConsoleDx.Auth
{
    public class UserClaimsFactory : AccountClaimsPrincipalFactory<RemoteUserAccount>
    {
        private readonly IServiceProvider _serviceProvider;
        public UserClaimsFactory(IAccessTokenProviderAccessor tokenProviderAccessor, IServiceProvider serviceProvider) : base(tokenProviderAccessor)
        {
            _serviceProvider = serviceProvider;
        }

        public override async ValueTask<ClaimsPrincipal> CreateUserAsync(
            RemoteUserAccount accout,
            RemoteAuthenticationUserOptions options)
        {
            var initialUser = await base.CreateUserAsync(accout, options);

            if (initialUser.Identity == null || !initialUser.Identity.IsAuthenticated)
            {
                return initialUser;
            }

            var userIdentity = (ClaimsIdentity)initialUser.Identity;
            // Any failed token request aborts user creation with this exception instead of
            // returning a principal without roles.
            var hasToken = (await _serviceProvider.GetRequiredService<IAccessTokenProvider>().RequestAccessToken()).TryGetToken(out var token);
            if (!hasToken)
            {
                throw new InvalidOperationException("Error getting the access token.");
            }

            var claim = TokenHelper.GetClaim(token, "role");
            // TokenHelper returns null when the token has no "role" claim, so no role claims are
            // added in that case.
            if (claim != null && claim is JsonElement) {
                var elementClaim = (JsonElement)claim;
                List<Claim> claimPermissions = new List<Claim>();
                // For example, "role": ["Admin","Editor"] produces two role claims.
                if (elementClaim.ValueKind == JsonValueKind.Array) {
                    var enumerator = elementClaim.EnumerateArray();
                    while (enumerator.MoveNext()) {
                        // Each element must be a JSON string; for other kinds GetString throws,
                        // and a JSON null yields null, which the Claim constructor rejects.
                        var value = enumerator.Current.GetString();
                        claimPermissions.Add(new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", value));
                    }
                } else if (elementClaim.ValueKind == JsonValueKind.String) {
                    // For example, "role": "Admin" produces a single role claim.
                    var value = elementClaim.GetString();
                    claimPermissions.Add(new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", value));
                }
                userIdentity.AddClaims(claimPermissions);
            }

            return initialUser;
        }
    }
}
