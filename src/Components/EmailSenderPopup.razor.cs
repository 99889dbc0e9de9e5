/*
 * Lets a parent open an email popup, prefill it and send it: OpenEmailSenderAsync replaces the
 * model and its EditContext and shows the popup through the two-way EmailVisible binding, and
 * SubmitAsync validates the model and then runs the parent's Action, which can read the entered
 * fields through GetReportEmail. SubmitAsync needs an earlier open to have created the
 * EditContext.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using App_ConsoleDx.Models.Reports;
using Microsoft.JSInterop;
using System.Threading.Tasks;
using System.Linq;
using System;
using Lib_Common.Shared.Exceptions;
using App_ConsoleDx.Models.Misc;
using Microsoft.Extensions.Localization;
using App_ConsoleDx.Shared.ResourceFiles;
using App_ConsoleDx.Repos.Shared;
using Microsoft.AspNetCore.Components.Forms;
using App_ConsoleDx.Components.Abstract;

namespace App_ConsoleDx.Components
{
    [Authorize]
    public partial class EmailSenderPopup : LocalizedComponent
    {
        private ReportEmail _email = new ReportEmail();
        #region Injections

        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        [Inject]
        IStringLocalizer<Resource> _localizer { get; set; }

        [Inject]
        private ApiExceptionHandler apiExHandler { get; set; }

        #endregion
        private bool _validPopupOpen = false;
        private EditContext _editContextEmail = null!;
        [Parameter] public bool EmailVisible { get; set; }
        [Parameter] public EventCallback<bool> EmailVisibleChanged { get; set; }
        [Parameter] public EventCallback Action { get; set; }
        /// <summary>
        /// Returns the model created by the latest open, holding whatever the user has typed since.
        /// </summary>
        public ReportEmail GetReportEmail()
        {
            return _email;
        }
        public async Task OpenEmailSenderAsync(string ContextTitle, EmailSenderPopupType type)
        {

            switch (type)
            {
                case EmailSenderPopupType.ReportEmail:
                    // A fresh model and matching EditContext on each open clear earlier input and
                    // validation messages; the parent is notified before subject and body are
                    // filled on that same instance.
                    _email = new ReportEmail();
                    _editContextEmail = new EditContext(_email);
                    EmailVisible = true;
                    await EmailVisibleChanged.InvokeAsync(EmailVisible);
                    _email.EmailSubject = ContextTitle;
                    // Avoids repeating the word: "Sales" gives "Attached is the Sales Report",
                    // while "Monthly report" gives "Attached is the Monthly report". A null title
                    // throws here.
                    _email.Body = "Attached is the " + (ContextTitle.Contains("report", StringComparison.OrdinalIgnoreCase) ? ContextTitle : ContextTitle + " Report");
                    break;
                case EmailSenderPopupType.CouponStoreDetail:
                    _email = new ReportEmail();
                    _editContextEmail = new EditContext(_email);
                    EmailVisible = true;
                    await EmailVisibleChanged.InvokeAsync(EmailVisible);
                    _email.EmailSubject = ContextTitle + " Store Details";
                    _email.Body = "Attached is the " + ContextTitle + " Store Details CSV";
                    break;
                // Any other type leaves the model and visibility unchanged.
                default:
                    break;
            }
        }
        private async Task ClosePopupAsync()
        {
            EmailVisible = false;
            await EmailVisibleChanged.InvokeAsync(EmailVisible);
        }

        private async Task SubmitAsync()
        {
            // Validation runs before the busy flag is set; a failed check only sets
            // _validPopupOpen and sends nothing.
            var valid = _editContextEmail.Validate();
            try
            {
                AppState.InProgress = true;

                if (valid)
                {
                    if (Action.GetType() != null)
                    {
                        await Action.InvokeAsync();
                    }
                    // Shown only after Action completes; an ApiException from Action skips the
                    // toast and goes to the handler.
                    await AppState.MainLayout.ShowToastAsync(new Features.MainLayout.MainLayout.ToastModel
                    {
                        Type = "success",
                        Message = "Email sent successfully!"
                    });
                }
                else
                {
                    _validPopupOpen = true;
                }
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {
                // Clears the busy flag on success, on a failed check and on any exception.
                AppState.InProgress = false;
            }
        }
    }
}
