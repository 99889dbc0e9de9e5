/*
 * Shows a popup with a single validated name box that either adds a subfolder or renames an
 * existing folder in a store hierarchy tree that is drawn by JavaScript. A parent calls OpenDlg or
 * EditDlg to fill the shared folder DTO, set the mode and show the popup. Save then validates the
 * form and, depending on the mode, calls the JavaScript function createNewFolder or
 * updateFolderName and hides the popup. The render tree, the mode flag and the save path all read
 * the same fields, so the DTO must be filled before the popup is shown.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Services;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;

namespace App_ConsoleDx.Features.StoreHierarchy
{
    [Authorize]
    public class StoreHierarchyAddNewSubFolder_JS :LocalizedComponent
    {
        [Parameter] public StoreHierarchyTree_JS StoreHierarchyTree { get; set; }
        [Inject] private IJSRuntime jsRuntime { get; set; }
        [Inject] private AppStateService appState { get; set; }

        private bool _isVisible;
        /// <summary>
        /// Chooses both the header text and which JavaScript call Save makes; only OpenDlg and
        /// EditDlg set it.
        /// </summary>
        private bool _isEdit;
        /// <summary>
        /// Captured through the component reference on the EditForm; it stays null until the popup
        /// body has rendered at least once.
        /// </summary>
        private EditForm _Form;
        StoreHierarchyFolderDTO _storeHierarchyFolder = new StoreHierarchyFolderDTO();
        private TreeDataItem _newFolderItem;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Worked out on every render, so a change of mode shows up at the next render.
            string headerText = _isEdit ? ResourceLocalizer["StoreHier_EditFolder"] : ResourceLocalizer["StoreHier_AddNewFolder"];

            RenderFragment<object> nameItemContent = itemContext => itemBuilder =>
            {
                // The text box and the ValidationMessage share one expression, so both refer to
                // the same field of the model. Data-annotation errors on Name therefore show under
                // the box.
                Expression<Func<string>> nameExpression = () => _storeHierarchyFolder.Name;

                // The sequence numbers are fixed constants for each source position, which lets
                // Blazor diff renders. Reusing or reordering them would change how elements are
                // matched.
                itemBuilder.OpenComponent<DxTextBox>(20);
                itemBuilder.AddAttribute(21, "Text", _storeHierarchyFolder.Name);
                itemBuilder.AddAttribute(22, "TextChanged", EventCallback.Factory.Create<string>(this, value => _storeHierarchyFolder.Name = value));
                itemBuilder.AddAttribute(23, "TextExpression", nameExpression);
                itemBuilder.CloseComponent();

                itemBuilder.OpenComponent<ValidationMessage<string>>(25);
                itemBuilder.AddAttribute(26, "For", nameExpression);
                itemBuilder.CloseComponent();
            };

            RenderFragment layoutContent = layoutBuilder =>
            {
                layoutBuilder.OpenComponent<DxFormLayoutItem>(14);
                layoutBuilder.AddAttribute(15, "Caption", "Name:");
                layoutBuilder.AddAttribute(16, "CaptionPosition", CaptionPosition.Vertical);
                layoutBuilder.AddAttribute(17, "ColSpanMd", 12);
                layoutBuilder.AddAttribute(18, "CssClass", "ps-4 pe-4 pt-2 pb-2");
                layoutBuilder.AddAttribute(19, "ChildContent", nameItemContent);
                layoutBuilder.CloseComponent();
            };

            RenderFragment<EditContext> formContent = editContext => formBuilder =>
            {
                formBuilder.OpenComponent<DataAnnotationsValidator>(10);
                formBuilder.CloseComponent();

                formBuilder.OpenComponent<DxFormLayout>(12);
                formBuilder.AddAttribute(13, "ChildContent", layoutContent);
                formBuilder.CloseComponent();
            };

            RenderFragment<IPopupElementInfo> bodyTemplate = bodyInfo => bodyBuilder =>
            {
                bodyBuilder.OpenComponent<EditForm>(7);
                bodyBuilder.AddAttribute(8, "Model", _storeHierarchyFolder);
                bodyBuilder.AddAttribute(9, "ChildContent", formContent);
                // Stores the EditForm instance so that the save methods can validate its
                // EditContext outside the form's own submit.
                bodyBuilder.AddComponentReferenceCapture(27, form => _Form = (EditForm)form);
                bodyBuilder.CloseComponent();
            };

            RenderFragment<IPopupElementInfo> footerTemplate = footerInfo => footerBuilder =>
            {
                footerBuilder.OpenComponent<DxButton>(29);
                footerBuilder.AddAttribute(30, "RenderStyle", ButtonRenderStyle.Primary);
                footerBuilder.AddAttribute(31, "Text", "Save");
                // Passes _isEdit as it stands at click time, so the call that runs matches the
                // mode that was set when the dialog opened.
                footerBuilder.AddAttribute(32, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, async args => await SaveDataAsync(_isEdit)));
                footerBuilder.AddAttribute(33, "CssClass", "me-2");
                footerBuilder.CloseComponent();

                footerBuilder.OpenComponent<DxButton>(35);
                footerBuilder.AddAttribute(36, "RenderStyle", ButtonRenderStyle.Secondary);
                footerBuilder.AddAttribute(37, "Text", "Cancel");
                footerBuilder.AddAttribute(38, "Click", EventCallback.Factory.Create<MouseEventArgs>(this, DialogCancel));
                footerBuilder.CloseComponent();
            };

            builder.OpenComponent<DxPopup>(0);
            builder.AddAttribute(1, "ShowFooter", true);
            builder.AddAttribute(2, "CssClass", "p-2");
            builder.AddAttribute(3, "HeaderText", headerText);
            builder.AddAttribute(4, "Visible", _isVisible);
            // Keeps _isVisible in step when the popup closes itself. Without this, the next render
            // would pass Visible true again and reopen it.
            builder.AddAttribute(5, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => _isVisible = value));
            builder.AddAttribute(6, "BodyTemplate", bodyTemplate);
            builder.AddAttribute(28, "FooterContentTemplate", footerTemplate);
            builder.CloseComponent();
        }

        private async Task CreateSubFolderAsync()
        {

            // If the form has not been captured yet, the null chain yields true and the save goes
            // ahead without validation.
            var isValid = _Form?.EditContext?.Validate() ?? true;

            if (!isValid)
            {
                return;
            }

            // In add mode, StoreHierarchyId holds the new item's Id, as OpenDlg sets it.
            await jsRuntime.InvokeVoidAsync("createNewFolder", _storeHierarchyFolder.StoreHierarchyId , _storeHierarchyFolder.Name , _storeHierarchyFolder.ParentId);
            _isVisible = false;
            // Needed because the popup state changed after an await inside the click handler, and
            // this forces a render at that point.
            StateHasChanged();
        }
        public void EditDlg(TreeDataItem dataItem , string storeHierarchyId)
        {
            // Starts from a new DTO so no values are left over from an earlier use. EditForm gets
            // a different Model object as a result.
            _storeHierarchyFolder = new StoreHierarchyFolderDTO();
            _storeHierarchyFolder.StoreHierarchyId = storeHierarchyId;
            _storeHierarchyFolder.ParentId = dataItem.ParentId;
            _storeHierarchyFolder.StoreHierarchyFolderId = dataItem.Id;
            _storeHierarchyFolder.Name = dataItem.Name;
            
            _isEdit = true;
            _isVisible = true;
            // Called from the parent rather than through this component's own event callback, so
            // the re-render has to be asked for here.
            StateHasChanged();
        }

        /// <summary>
        /// Add mode: the data item is the new subfolder, with its new Id and, as ParentId, the folder
        /// that receives it.
        /// </summary>
        public void OpenDlg(TreeDataItem dataItem, string storeHierarchyId)
        {
            // Only Name, StoreHierarchyId and ParentId are overwritten below. The DTO object
            // itself is kept, so its other fields keep whatever they held before.
            _newFolderItem = dataItem;
            // The name box starts with the new item's name, and its new Id is stored in
            // StoreHierarchyId, which createNewFolder receives as its first argument; the
            // storeHierarchyId parameter is not read.
            _storeHierarchyFolder.Name = _newFolderItem.Name;
            _storeHierarchyFolder.StoreHierarchyId = _newFolderItem.Id;
            _storeHierarchyFolder.ParentId = _newFolderItem.ParentId;

            _isEdit = false;
            _isVisible = true;
            StateHasChanged();
        }
        /// <summary>
        /// Sends the call to the add or rename path according to the flag passed in from the Save
        /// button.
        /// </summary>
        private async Task SaveDataAsync(bool isEdit)
        {
            if (isEdit == true)
            {
                await EditSubFolderAsync();
            }
            else
            {
                await CreateSubFolderAsync();
            }

        }
        private async Task EditSubFolderAsync()
        {
            var isValid = _Form?.EditContext?.Validate() ?? true;

            if (!isValid)
            {
                return;
            }

            // Only the folder's Id and the new name are sent; ParentId and StoreHierarchyId are
            // not used for a rename.
            await jsRuntime.InvokeVoidAsync("updateFolderName", _storeHierarchyFolder.StoreHierarchyFolderId, _storeHierarchyFolder.Name);
            _isVisible = false;
            StateHasChanged();
        }

        private void DialogCancel()
        {
            // No StateHasChanged here, because the Cancel EventCallback is created with this
            // component as its receiver, and Blazor re-renders the component after the handler
            // returns.
            _isVisible = false;
        }
    }
}
