/*
 * Builds the signed-in user's claims principal and adds one role claim for each permission string
 * that UserProfileService returns, so role-based authorization checks see those permissions.
 * Principals with no identity, or that are not authenticated, are returned unchanged.
 */
using App_ConsoleDx.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication.Internal;
using System.Security.Claims;

namespace App_ConsoleDx.Auth
{
    public class MockUserClaimsFactory : AccountClaimsPrincipalFactory<RemoteUserAccount>
    {
        private readonly UserProfileService _userService;

        public MockUserClaimsFactory(IAccessTokenProviderAccessor tokenProviderAccessor, UserProfileService userService) : base(tokenProviderAccessor)
        {
            _userService = userService;
        }
        public override async ValueTask<ClaimsPrincipal> CreateUserAsync(
          RemoteUserAccount accout,
        RemoteAuthenticationUserOptions options)
        {
            var initialUser = await base.CreateUserAsync(accout, options);

            // Only authenticated users get permission lookups; anonymous principals skip the
            // profile call.
            if (initialUser.Identity == null || !initialUser.Identity.IsAuthenticated)
            {
                return initialUser;
            }

            var userIdentity = (ClaimsIdentity)initialUser.Identity;
            var claims = new List<Claim>();

            var user = await _userService.GetUserAsync();
            // When the profile service returns null, the principal keeps only the claims the base
            // factory produced.
            if (user != null)
            {
                user.Permissions.ForEach(x =>
                {
                    // This claim type is the standard ClaimTypes.Role URI, so IsInRole and
                    // role-based Authorize checks match these values.
                    claims.Add(new Claim("http://schemas.microsoft.com/ws/2008/06/identity/claims/role", x));
                });

                userIdentity.AddClaims(claims);
            }

            return initialUser;
        }

    }
}
