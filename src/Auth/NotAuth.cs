/*
 * Renders a "Not Authorized" page title followed by an alert paragraph, building the Blazor render
 * tree in code instead of through Razor markup.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace App_ConsoleDx.Auth
{
    /// <summary>
    /// This is a fallback not-authorized page for the browser.
    /// </summary>
    [Authorize]
    public class NotAuth : Microsoft.AspNetCore.Components.ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers 0 through 4 must stay fixed and distinct, because Blazor
            // matches render frames by them when it compares renders.
            builder.OpenComponent<PageTitle>(0);
            // The nested title builder keeps counting from the outer numbering, using 2.
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddContent(2, "Not Authorized")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n");
            builder.AddMarkupContent(4, "<p role=\"alert\">Sorry, you're not authorized to view this page.</p>");
        }
    }
}
