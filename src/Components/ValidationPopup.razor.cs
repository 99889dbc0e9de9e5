/*
 * Code-behind for a validation popup attached to a DevExpress grid edit form. ValidateFormAsync
 * runs the form's validators, and a failure opens the popup through the two-way ValidPopupOpen
 * binding. When the form is valid and IsPushScheduled is set, a confirmation message box is shown
 * through AppState.MainLayout, and its Yes button saves the grid changes.
 */
using App_ConsoleDx.Components.Abstract;
using static App_ConsoleDx.Features.MenuManagement.Coupons.CouponManagement;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;

namespace App_ConsoleDx.Components {
    [Authorize]
    public partial class ValidationPopup : LocalizedComponent {
        [Parameter]
        public GridEditFormTemplateContext GridEditFormContext { get; set; }

        [Parameter]
        public bool ValidPopupOpen { get; set; }

        [Parameter]
        public EventCallback<bool> ValidPopupOpenChanged { get; set; }

        [Parameter]
        public bool? IsPushScheduled { get; set; }

        [Parameter]
        public bool IsNew { get; set; }

        [Parameter]
        public ValidateSubmitDelegate ValidateCouponDelegate { get; set; }

        /// <summary>
        /// Resets the local flag and notifies the parent so that a bound ValidPopupOpen stays in
        /// sync.
        /// </summary>
        private async Task ClosePopupAsync() {
            ValidPopupOpen = false;
            await ValidPopupOpenChanged.InvokeAsync(ValidPopupOpen);
        }

        public async Task ValidateFormAsync(EditContext editContext) {
            // Validate returns false when any validator adds a message, and that opens the popup.
            if (!editContext.Validate()) {
                ValidPopupOpen = true;
                await ValidPopupOpenChanged.InvokeAsync(ValidPopupOpen);
            } else if (IsPushScheduled != null) {
                OpenExecutePopup();
            }
        }

        private void OpenExecutePopup() {
            var mainLayout = AppState.MainLayout;
            // Without a main layout no message box can be shown, so confirmation is silently
            // skipped.
            if (mainLayout == null)
                return;

            var caption = "Confirmation";
            // true reads "SCHEDULE this push FOR LATER", while false reads "EXECUTE this push
            // NOW".
            var message = $"Are you sure you want to {(IsPushScheduled==true ? "SCHEDULE" : "EXECUTE")} this push {(IsPushScheduled == true ? "FOR LATER" : "NOW")}?";
            mainLayout.MessageBox(caption, message, new List<MessageBox.MessageBoxButtonArgs>() {
                new MessageBox.MessageBoxButtonArgs { Caption = _localizer["Yes"], IsPrimary = true, Callback = EventCallback.Factory.Create(this, async () => {
                    // Yes commits the edit form's pending changes through the grid; No has an
                    // empty callback and only closes the box.
                    await GridEditFormContext.Grid.SaveChangesAsync();
                }), IsSubmit = true},
                new MessageBox.MessageBoxButtonArgs {Caption = _localizer["No"], IsPrimary = false, Callback = EventCallback.Empty}
            }, showCloseButton: true);
        }

        /// <summary>
        /// The base class's injected localizer is private, so this component injects its own for
        /// the button captions.
        /// </summary>
        [Inject]
        private IStringLocalizer<Resource> _localizer { get; set; }
    }
}
