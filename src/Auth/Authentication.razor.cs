/*
 * Code-behind for the page routed at /authentication/{action}, which binds that route segment to
 * Action; AllowAnonymous lets signed-out visitors reach it despite Authorize.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.WebAssembly.Authentication;

namespace App_ConsoleDx.Auth
{
    [Authorize]
    [AllowAnonymous]
    [Route("/authentication/{action}")]
    public partial class Authentication : ComponentBase
    {

        [Parameter]
        public string? Action { get; set; }

        [Inject]
        private NavigationManager navMan { get; set; }
    }
}
