/*
 * Popup that shows caller-supplied validation text, with both its open flag and its text two-way
 * bindable. Closing resets the flag and clears the text through their change callbacks.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace App_ConsoleDx.Components {
    [Authorize]
    public partial class ValidationPopupCustom : ComponentBase
    {
        [Parameter]
        public bool ValidPopupOpen { get; set; }

        [Parameter]
        public EventCallback<bool> ValidPopupOpenChanged { get; set; }

        [Parameter]
        public string CustomValidationText { get; set; }

        [Parameter]
        public EventCallback<string> CustomValidationTextChanged { get; set; }

        private async Task ClosePopupAsync()
        {
            ValidPopupOpen = false;
            await ValidPopupOpenChanged.InvokeAsync(ValidPopupOpen);
            // Passing null clears the parent's bound text after the open flag has been reset.
            await CustomValidationTextChanged.InvokeAsync(null);
        }
    }
}
