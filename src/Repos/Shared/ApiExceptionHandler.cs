/*
 * Turns an ApiException into a localized message and shows it in the main layout's message box
 * with a single OK button. The text comes from the exception's own message used as a resource key,
 * or else from a mapping of status codes. The box is suppressed while the session storage service
 * reports a brand collision.
 */
using App_ConsoleDx.Components.MessageBox;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared.ResourceFiles;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Localization;
using System.Net;

namespace App_ConsoleDx.Repos.Shared
{
    public class ApiExceptionHandler
    {
        private readonly AppStateService _appState;
        private readonly IStringLocalizer<Resource> _localizer;
        private readonly SessionStorageService _sessionStorageService;

        public ApiExceptionHandler(AppStateService appState, IStringLocalizer<Resource> localizer, SessionStorageService sessionStorageService)
        {
            _appState = appState;
            _localizer = localizer;
            _sessionStorageService = sessionStorageService;
        }
        public void HandleApiException(ApiException ex)
        {
            var message = "";
            // The localized text for ex.Message is used as a composite format string filled from
            // ex.Params. For example, a resource "Missing {0}" with Params ["name"] becomes
            // "Missing name". A key with no resource falls back to the key itself.
            if (!string.IsNullOrEmpty(ex.Message))
            {
                // If there is a message in the exception, we return with this message
                message = string.Format(_localizer[ex.Message ?? ""], ex.Params);
            }
            else
            {
                // For example, an exception with no message and status 404 shows the
                // ApiException_404 resource. A status such as 409 falls to ApiException_Other.
                switch (ex.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        message = _localizer["ApiException_404"]; break;
                    case HttpStatusCode.InternalServerError:
                        message = _localizer["ApiException_500"]; break;
                    case HttpStatusCode.Unauthorized:
                        message = _localizer["ApiException_401"]; break;
                    case HttpStatusCode.BadRequest:
                        message = _localizer["ApiException_400"]; break;
                    case HttpStatusCode.Forbidden:
                        message = _localizer["ApiException_403"]; break;
                    default:
                        message = _localizer["ApiException_Other"]; break;
                }
            }
            // When BrandsCollisionDetected is set, the message is built but never shown, so no
            // error box appears.
            if (!_sessionStorageService.BrandsCollisionDetected)
            {
                _appState.MainLayout.MessageBox("Error", message, new()
                {
                new()
                {
                    Caption = "OK",
                    IsPrimary = true,
                    Callback = EventCallback.Empty
                }
                });
            }
        }
    }
}
