/*
 * Handles the row actions of the surveys grid. A right-click stores the row's survey id in
 * _editEntityId and opens a context menu. The menu handler then runs Edit, Delete or Preview, and
 * Edit and Delete first check a permission code. Edit loads the survey into a SurveyEditModel and
 * starts grid editing. Delete asks for confirmation, calls the repository, then removes the survey
 * from both local lists. Preview sends a repository URL to a JavaScript function. Remote calls set
 * AppState.InProgress, and ApiException goes to the shared handler. Nested validation attributes
 * check SurveyEditModel properties by reflection.
 */
using App_ConsoleDx.Components.MessageBox;
using DevExpress.Blazor;
using Lib_Common.Shared.Model;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using App_ConsoleDx.Features.StoreHierarchy;
using System.ComponentModel.DataAnnotations;
using System.Reflection;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Components.Abstract;
using Microsoft.Extensions.Localization;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    public partial class Surveys : LocalizedComponent
    {
        /// <summary>
        /// Used to open the survey preview and to move focus once grid editing starts.
        /// </summary>
        [Inject]
        private IJSRuntime jsRuntime { get; set; } = null!;

        /// <summary>
        /// Receives every ApiException caught by the repository calls in this file.
        /// </summary>
        [Inject]
        private ApiExceptionHandler apiExHandler { get; set; } = null!;

        [Inject]
        private ISurveyRepo _surveyRepo { get; set; } = null!;

        private List<Hour> _hours = new List<Hour>();

        private List<TreeViewNestedItem> _menuItems = new List<TreeViewNestedItem>();

        private List<TreeViewNestedItem> _selectedMenuItems = new List<TreeViewNestedItem>();

        private Guid _surveyBodyUIKey { get; set; } = Guid.NewGuid();

        private string _qualifyingQuestions = String.Empty;

        /// <summary>
        /// Must be set by the time ShowContextMenu runs, because it is called with no null check.
        /// </summary>
        DxContextMenu _contextMenu = null!;

        string _searchText = String.Empty;

        /// <summary>
        /// The id is stored before the menu opens because CtxtMIClick gets only the clicked item,
        /// not the row. Every action reads _editEntityId from here.
        /// </summary>
        private async void ShowContextMenu(MouseEventArgs e, int id)
        {
            _editEntityId = id;
            await _contextMenu.ShowAsync(e); // show context menu
        }

        private async Task CtxtMIClick(ContextMenuItemClickEventArgs args) // context menu item click event handler
        {
            // Matches on the item name, so a menu item whose name is not one of these three cases
            // does nothing.
            switch (args.ItemInfo.Name)
            {
                case "Edit":
                    // Without the permission the click returns quietly, with no message and no
                    // edit started.
                    if (!AppState.MainLayout.UserHasPermissionByCode("212"))
                        return;
                    // PrepareEditEntity handles the ApiException and then rethrows it. Catching it
                    // here stops StartEditDataItemAsync from running with an old or unset
                    // _editEntity.
                    try
                    {
                        await PrepareEditEntity();
                    }
                    catch (Lib_Common.Shared.Exceptions.ApiException)
                    {
                        return;
                    }
                    await _grid.StartEditDataItemAsync(_editEntity);
                    // Runs after the grid has entered edit mode, so the element with this id can
                    // receive focus.
                    await UIHelper.AdjustFocusPoint(jsRuntime, "focusMeInstead");

                    break;
                case "Delete":
                    if (!AppState.MainLayout.UserHasPermissionByCode("213"))
                        return;
                    // This overload only shows a dialog. The deletion itself happens in the Yes
                    // callback, which reads _editEntityId when the button is pressed.
                    DeleteSurvey(_editEntityId);
                    break;
                case "Preview":
                    await PreviewSurvey(_editEntityId);
                    break;
            }
        }

        private async Task PreviewSurvey(int id)
        {
            try
            {
                // The finally block resets this flag whether the URL request succeeds or fails.
                AppState.InProgress = true;

                var dto = new SurveyPreviewDTO()
                {
                    BrandId = AppState.User.Brand.BrandId.ToString(),
                    SurveyId = id,
                    Culture = AppState.Culture
                };

                var url = await _surveyRepo.GetSurveyPreviewUrl(dto);

                // The JavaScript function surveyPreview must exist on the page. Its bool result is
                // ignored.
                await jsRuntime.InvokeAsync<bool>("surveyPreview", url);

                StateHasChanged();
            }
            catch (Lib_Common.Shared.Exceptions.ApiException apiEx)
            {
                apiExHandler.HandleApiException(apiEx);
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        private void DeleteSurvey(int id)
        {
            // Looks in _surveys, the list the grid shows, so an id missing from it ends the call
            // with no dialog.
            Survey? entity = _surveys.FirstOrDefault(x => x.SurveyId == id);
            if (entity == null)
                return;
            // An active survey cannot be deleted from here. The dialog has only an OK button with
            // an empty callback, so it just informs the user.
            if (entity.IsActive)
            {
                AppState.MainLayout.MessageBox("Confirmation", ResourceLocalizer["Survey_Msg_Active_Delete"],
                new List<MessageBoxButtonArgs>()
                {
                        new MessageBoxButtonArgs()
                        {
                            Caption = ResourceLocalizer["OK"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                }, showCloseButton: true);
            }
            else
                AppState.MainLayout.MessageBox("Confirmation", ResourceLocalizer["Survey_Msg_DeleteConfirm"],
                    new List<MessageBoxButtonArgs>()
                    {
                        new MessageBoxButtonArgs()
                        {
                            // Yes calls the parameterless overload to do the deletion. No is the
                            // primary button, so the default choice keeps the survey.
                            Caption = ResourceLocalizer["Yes"],
                            IsPrimary = false,
                            Callback = EventCallback.Factory.Create(this, (object x) => { DeleteSurvey(); })
                        },
                        new MessageBoxButtonArgs()
                        {
                            Caption = ResourceLocalizer["No"],
                            IsPrimary = true,
                            Callback = EventCallback.Empty
                        }
                    }, showCloseButton: true);
        }

        /// <summary>
        /// Returns void so it can be called from the message box callback lambda. It uses the
        /// _editEntityId stored when the menu opened.
        /// </summary>
        private async void DeleteSurvey()
        {
            try
            {
                AppState.InProgress = true;

                // The server delete runs before the local removal. On an ApiException both lists
                // stay unchanged.
                await _surveyRepo.DeleteSurveyAsync(_editEntityId);

                // First expects the survey to be in _allSurveys. The match is then removed from
                // the full list and from the displayed list so the grid updates without a reload.
                Survey entity = _allSurveys.First(x => x.SurveyId == _editEntityId);
                _allSurveys.Remove(entity);
                _surveys.Remove(entity);
            }
            catch (Lib_Common.Shared.Exceptions.ApiException apiEx)
            {
                apiExHandler.HandleApiException(apiEx);
            }
            finally
            {
                AppState.InProgress = false;
                // Calling StateHasChanged in finally redraws the grid after success and after
                // failure alike.
                StateHasChanged();
            }
        }

        private async Task PrepareEditEntity()
        {
            try
            {
                AppState.InProgress = true;

                // An id of 0 returns with _editEntity unchanged, and finally still clears
                // InProgress.
                if (_editEntityId == 0)
                    return;

                // Fetches the survey for the user's brand and converts it for the current culture,
                // so localized texts come back in the right language.
                var s = ConsoleModelConvertor.SurveyFromDTO(await _surveyRepo.GetSurveyByIdAsync(AppState.User.Brand.BrandId, _editEntityId), AppState.Culture);

                // Passes this component as host. The validation attributes below reach
                // ResourceLocalizer and IsCustom through GetHostComponent. Server incentives go
                // into RawIncentives, not Incentives.
                _editEntity = new SurveyEditModel(this)
                {
                    SurveyId = s.SurveyId,
                    BrandId = s.BrandId,
                    Name = s.Name,
                    SurveyTypeId = s.SurveyTypeId,
                    SurveyType = s.SurveyType,
                    IsActive = s.IsActive,
                    Delay = s.Delay,
                    ExpiresIn = s.ExpiresIn,
                    NextInviteCompletedDays = s.NextInviteCompletedDays,
                    NextInviteViewedDays = s.NextInviteViewedDays,
                    ReminderEmailDays = s.ReminderEmailDays,
                    StartDate = s.StartDate,
                    TriggerHierarchyId = s.TriggerHierarchyId,
                    ExceptionHierarchyId = s.ExceptionHierarchyId,
                    SingleUsePromo = s.SingleUsePromo,
                    AutoApply = s.AutoApply,
                    IncentivesHierarchyId = s.IncentivesHierarchyId,
                    InviteEmailTemplateId = s.InviteEmailTemplateId,
                    ReminderEmailTemplateId = s.ReminderEmailTemplateId,
                    ResponseEmailTemplateId = s.ResponseEmailTemplateId,
                    EndDate = s.EndDate,
                    MenuItemBased = s.MenuItemBased,
                    IsLateDelivery = s.IsLateDelivery,

                    Body = s.Body,
                    DeliveryMethods = s.DeliveryMethods,
                    MessageReceipt = s.MessageReceipt,
                    InviteText = s.InviteText,
                    ReminderText = s.ReminderText,
                    ResponseText = s.ResponseText,
                    Stores = s.Stores,
                    SurveyOrderSources = s.SurveyOrderSources,
                    OrderServingMethods = s.OrderServingMethods,
                    SurveyCustomerTypes = s.SurveyCustomerTypes,
                    OrderTypes = s.OrderTypes,
                    Items = s.Items,
                    RawIncentives = s.Incentives,
                };
            }
            catch (Lib_Common.Shared.Exceptions.ApiException apiEx)
            {
                apiExHandler.HandleApiException(apiEx);
                // The rethrow lets CtxtMIClick stop before it starts editing.
                throw;
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        private void OnCancel()
        {
            // Cancelling only hides the toolbar panel. The edit model is left as it is.
            ShowToolBarPanel = false;
        }

        public class Hour : KeyedItem<short> { }

        /// <summary>
        /// Collects store keys from every folder in the incentive's hierarchy. Null folders and
        /// folders with no store list are skipped, and duplicates are removed. Example: folders
        /// {s1,s2} and {s2,s3} give three keys: s1, s2, s3.
        /// </summary>
        private List<string> GetDefaultIncentiveStoresOnSave(SurveyIncentive inc)
        {
            var res = new List<string>();
            foreach (var folder in inc.hierarchyDTO.HierarchyFolders)
            {
                if (folder != null && folder.Stores != null)
                {
                    foreach (var store in folder.Stores)
                    {
                        res.Add(store.StoreKey);
                    }
                }
            }
            return res.Distinct().ToList();
        }

        /// <summary>
        /// Sets the survey's invite template and copies it to the first default incentive. With no
        /// default incentive, only the survey changes.
        /// </summary>
        private void InviteTemplateChanged(EmailTemplateDTO t)
        {
            _editEntity.Invite_TemplateObj = t;
            SurveyIncentive? inc = _editEntity.Incentives.FirstOrDefault(x => x.IsDefault);
            if (inc == null)
                return;
            inc.InviteTemplate = t;
        }

        /// <summary>
        /// Same pattern as the invite handler, for the reminder template.
        /// </summary>
        private void ReminderTemplateChanged(EmailTemplateDTO t)
        {
            _editEntity.Reminder_TemplateObj = t;
            SurveyIncentive? inc = _editEntity.Incentives.FirstOrDefault(x => x.IsDefault);
            if (inc == null)
                return;
            inc.ReminderTemplate = t;
        }

        /// <summary>
        /// Same pattern again, for the response template, which is stored on the incentive as
        /// ResponseTemplate.
        /// </summary>
        private void CompletionTemplateChanged(EmailTemplateDTO t)
        {
            _editEntity.Response_TemplateObj = t;
            SurveyIncentive? inc = _editEntity.Incentives.FirstOrDefault(x => x.IsDefault);
            if (inc == null)
                return;
            inc.ResponseTemplate = t;
        }

        private void SetToolBar()
        {
            // Toggles the panel and redraws at once, so one call opens it and the next closes it.
            ShowToolBarPanel = !ShowToolBarPanel;
            StateHasChanged();
        }

        /// <summary>
        /// Pairs a delivery method DTO with the selection flag from BaseSelectedItem, which the
        /// validators below read.
        /// </summary>
        public class DeliveryMethod_ListItem : BaseSelectedItem
        {
            public DeliveryMethodDTO DeliveryMethod_ { get; set; } = null!;
        }

        public class DeliveryMethodValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                // Both casts use the same instance, so this attribute only works on properties of
                // SurveyEditModel.
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;

                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;
                // Inactive surveys pass, so a draft may have no delivery method selected.
                if (!editModel.IsActive)
                    return ValidationResult.Success;

                // Reads the property named by MemberName instead of the value argument.
                // IsValidationNeeded lets the model turn this check off per property.
                PropertyInfo GenericProperty = baseEditModel.GetType().GetProperty(validationContext.MemberName!)!;
                if (!baseEditModel.IsValidationNeeded(GenericProperty.Name))
                    return ValidationResult.Success;

                object vlistObj = GenericProperty.GetValue(baseEditModel)!;

                // A value that is not a list passes. For a list, each element is cast to
                // BaseSelectedItem and only selected ones are counted.
                if (Utils.IsList(vlistObj))
                {
                    var vlist = (vlistObj as IEnumerable<object>)!.ToList().ConvertAll(x => (BaseSelectedItem)x);
                    var vlst = vlist.Where(x => x.IsSelected).ToList();
                    int cnt = vlst.Count;

                    // Zero selected items fails, with DisplayName inserted into the localized
                    // message.
                    if (cnt == 0)
                        return new ValidationResult(string.Format(baseEditModel.GetHostComponent().ResourceLocalizer["ValidationMsg_AtLeastOneItemMustBeSelected_InterpolatedSQ"], DisplayName), new[] { validationContext.MemberName! });
                }

                return ValidationResult.Success;
            }
        }

        public class SurveyEmailTemplatesValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;
                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;

                // True only when the Email method is in the list and is selected.
                bool ContainsEmail = editModel.DeliveryMethods_List.Any(x => x.DeliveryMethod_.DeliveryMethodId == ((int)DeliveryMethodType.Email) && x.IsSelected);

                // Fails only if the survey is active, Email is selected and there is no invite
                // template. Reminder and response templates are not checked here.
                if ((editModel.Invite_TemplateObj == null) && ContainsEmail
                    && editModel.IsActive
                    )
                    return new ValidationResult(string.Format(baseEditModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_GenericObjectMustBeSelectedInterpolated"], DisplayName), new[] { validationContext.MemberName! });

                return ValidationResult.Success;
            }
        }

        public class MessageReceiptValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;
                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;

                bool ContainsMessageReceipt = editModel.DeliveryMethods_List.Any(x => x.DeliveryMethod_.DeliveryMethodId == ((int)DeliveryMethodType.MessageReceipt) && x.IsSelected);
                // True when any MessageReceipt entry has null or empty text. It matters only
                // together with the selection and active checks below.
                bool emptyString = editModel.MessageReceipt != null && (editModel.MessageReceipt.Any(x => String.IsNullOrEmpty(x.Text)));

                if (ContainsMessageReceipt)
                {
                    // The 250-character limit applies even to inactive surveys. Example: one
                    // 251-character entry with MessageReceipt selected fails while the survey is
                    // inactive.
                    if (editModel.MessageReceipt.Any(x => x.Text != null && x.Text.Length > 250))
                        return new ValidationResult(string.Format(baseEditModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_GenericFieldLimitGenericAmount"], DisplayName, 250), new[] { validationContext.MemberName! });
                }

                // An empty entry fails only when MessageReceipt is selected and the survey is
                // active.
                if ((emptyString && ContainsMessageReceipt) && editModel.IsActive)
                    return new ValidationResult(string.Format(baseEditModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_AllOptionsMustBePopulated"], DisplayName), new[] { validationContext.MemberName! });
                return ValidationResult.Success;
            }
        }

        public class SMSValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;
                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;

                bool ContainsSMS = editModel.DeliveryMethods_List.Any(x => x.DeliveryMethod_.DeliveryMethodId == ((int)DeliveryMethodType.SMS) && x.IsSelected);
                // True when any invite, reminder or response text entry is null or empty. A null
                // list counts as having no empty entries.
                bool emptyString = (editModel.InviteText != null && (editModel.InviteText.Any(x => String.IsNullOrEmpty(x.Text)))) ||
                                    (editModel.ReminderText != null && (editModel.ReminderText.Any(x => String.IsNullOrEmpty(x.Text)))) ||
                                    (editModel.ResponseText != null && (editModel.ResponseText.Any(x => String.IsNullOrEmpty(x.Text))));

                // Count() on a string counts its characters, so this finds any entry longer than
                // 250 in the three lists.
                bool exceedsMaxLen = (editModel.InviteText != null && (editModel.InviteText.Any(x => x.Text != null && x.Text.Count() > 250))) ||
                                    (editModel.ReminderText != null && (editModel.ReminderText.Any(x => x.Text != null && x.Text.Count() > 250))) ||
                                    (editModel.ResponseText != null && (editModel.ResponseText.Any(x => x.Text != null && x.Text.Count() > 250)));

                // The length error is checked first, so a survey with both an empty and an
                // over-long entry reports the length error.
                if (ContainsSMS && exceedsMaxLen)
                    return new ValidationResult(string.Format(baseEditModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_GenericFieldLimitGenericAmount"], DisplayName, 250), new[] { validationContext.MemberName! });

                if ((emptyString && ContainsSMS) && editModel.IsActive)
                    return new ValidationResult(string.Format(baseEditModel.GetHostComponent().ResourceLocalizer["ValidatorMsg_AllOptionsMustBePopulated"], DisplayName), new[] { validationContext.MemberName! });
                return ValidationResult.Success;
            }
        }

        private void RefreshSurveyState()
        {
            // Lets child components ask this page to redraw after they change survey state.
            StateHasChanged();
        }

        [AttributeUsage(AttributeTargets.Property)]
        public class SurveyTriggerMenuItemsListValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;
                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;

                // Reads the member by reflection and casts it to int[]. The property must be a
                // non-null int array.
                int[] list = (int[])editModel.GetType().GetProperty(validationContext.MemberName!)!.GetValue(editModel)!;

                // If the survey is item based but there are no items specified in the server section, return a validation error
                if (editModel.SurveyTypeObj != null && editModel.SurveyTypeObj.Id == (int)SurveyTypeEnum.Item && editModel.MenuItemBased != null && editModel.MenuItemBased.Value == true && list.Length == 0)
                    return new ValidationResult(baseEditModel.GetHostComponent().ResourceLocalizer["ValidationMsg_AtLeastOneItemMustBeSelected"], new[] { validationContext.MemberName! });
                else
                    return ValidationResult.Success;
            }
        }

        [AttributeUsage(AttributeTargets.Property)]
        public class SurveyExceptionsValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;
                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;

                // The host must be a Surveys component. If IsCustom returns null or true, the
                // check is skipped.
                var isCustom = ((Surveys)(baseEditModel.GetHostComponent()))!.IsCustom();
                if (isCustom == null || isCustom.Value)
                    return ValidationResult.Success;

                var exceptHierarchy = editModel.ExceptionHierarchyObj;
                if (exceptHierarchy == null)
                    return ValidationResult.Success;

                // Adds up stores across all folders, counting a null store list as zero. Example:
                // folders with 3 and 2 stores give 5.
                int allStoresCount = 0;
                if (exceptHierarchy.HierarchyFolders != null)
                    exceptHierarchy.HierarchyFolders.ForEach(x => allStoresCount += x.Stores != null ? x.Stores.Count : 0);

                var checkedItems = (List<TreeDataItem>)editModel.GetType().GetProperty(validationContext.MemberName!)!.GetValue(editModel)!;

                // Counts only checked items of type Store, so checked folder nodes do not add to
                // the total.
                int checkedStoresCount = checkedItems != null ? (checkedItems.Count(y => y.ObjectType == ObjectType.Store)) : 0;

                // if all options are checked, add a validation error
                if (exceptHierarchy != null && isCustom != null)
                {
                    // Fails only when every store is excluded. Example: 5 checked of 5 fails, 4 of
                    // 5 passes, and a hierarchy with 0 stores passes.
                    if (isCustom == false && allStoresCount > 0 && allStoresCount == checkedStoresCount)
                        return new ValidationResult(baseEditModel.GetHostComponent().ResourceLocalizer["ValidationMsg_AtLeastOneStoreMustBeDeSelected"], new[] { validationContext.MemberName! });
                }

                return ValidationResult.Success;
            }
        }

        [AttributeUsage(AttributeTargets.Property)]
        public class LocalizedNamesValidationAttribute : ValidationAttribute
        {
            public string DisplayName { get; set; } = String.Empty;
            protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
            {
                SurveyEditModel editModel = (SurveyEditModel)validationContext.ObjectInstance;
                IEditModel baseEditModel = (IEditModel)validationContext.ObjectInstance;

                // Reads the LocalizedText list by reflection and keeps the entries with null or
                // empty text. Any such entry makes the check fail.
                List<LocalizedText> list = ((List<LocalizedText>)baseEditModel.GetType().GetProperty(validationContext.MemberName!)!.GetValue(baseEditModel)!).Where(x => String.IsNullOrEmpty(x.Text)).ToList();
                int ctr = list.Count;

                if (ctr > 0)
                {
                    // This message is built from fixed English text plus DisplayName, not looked
                    // up through ResourceLocalizer like the other validators.
                    return new ValidationResult("All " + DisplayName + " options must be populated.", new[] { validationContext.MemberName! });
                }
                return ValidationResult.Success;
            }
        }

    }
}
