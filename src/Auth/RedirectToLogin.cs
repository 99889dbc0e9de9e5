using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Authorization;

namespace App_ConsoleDx.Auth
{
    /// <summary>
    /// This page determines whether the user is logged and if not redirects them to the login page.
    /// </summary>
    [Authorize]
    [AllowAnonymous]
    public class RedirectToLogin : Microsoft.AspNetCore.Components.ComponentBase
    {
        [CascadingParameter]
        private Task<AuthenticationState> AuthenticationStateTask { get; set; }
        [Microsoft.AspNetCore.Components.Inject]
        private Microsoft.AspNetCore.Components.NavigationManager navMan { get; set; }

        /// <summary>
        /// Runs once on init; already signed-in users see nothing and stay on the current page.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            var authState = await AuthenticationStateTask;
            // True when there is no identity or it is not authenticated, so a null authentication
            // state also leads to the redirect.
            bool needsLogin = (authState?.User?.Identity == null || !authState.User.Identity.IsAuthenticated);
            if (needsLogin)
            {
                //redirect to login page
                navMan.NavigateTo("authentication/login?returnUrl=" + Uri.EscapeDataString(navMan.Uri), forceLoad: true);
            }
        }
    }
}
