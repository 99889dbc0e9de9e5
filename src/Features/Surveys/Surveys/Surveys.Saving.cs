/*
 * Handles the grid's save event for a survey. It turns the edited SurveyEditModel into either a
 * create DTO or an update DTO and sends it through _surveyRepo. It first resolves the picked
 * dropdown objects into ids and clears fields that apply only to custom or only to non-custom
 * surveys, based on IsCustom(). It then branches on _isNewEntity. A created survey is converted
 * back and added to both _allSurveys and _surveys. For an update, a handful of fields are copied
 * onto the matching entry in _surveys. AppState.InProgress marks the whole operation, and the
 * finally block resets it together with ShowToolBarPanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.Blazor;
using App_ConsoleDx.Components.Abstract;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared;
using Newtonsoft.Json.Linq;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    public partial class Surveys : LocalizedComponent
    {
        private  async Task Grid_EditModelSavingAsync(GridEditModelSavingEventArgs e)
        {
            try
            {
                // Set before any work so that the finally block can clear it on every exit path,
                // including the early return after a create and any rethrown exception.
                AppState.InProgress = true;

                // A cast failure here lands in the general catch, which cancels the save and
                // rethrows.
                SurveyEditModel editableEntity = (SurveyEditModel) e.EditModel;

                // Evaluated once so that every custom and non-custom branch below sees the same
                // answer.
                var isCustom = IsCustom();

                // SurveyTypeObj must already be chosen; a null here throws and ends up in the
                // general catch.
                editableEntity.SurveyTypeId = editableEntity.SurveyTypeObj.Id;
                   // First throws if _editData.SurveyTypes has no entry with the chosen id. The
                   // projection keeps only the id and names of the matching type.
                   editableEntity.SurveyType =
                       _editData.SurveyTypes
                           .Select(x => new SurveyType
                           {
                               SurveyTypeId = x.SurveyTypeId,
                               Names = x.Names
                           })
                           .Where(x => x.SurveyTypeId == editableEntity.SurveyTypeObj.Id)
                           .First();

                // Rebuilds the type through the culture-aware constructor using AppState.Culture,
                // replacing the plain copy made just above.
                editableEntity.SurveyType =
                    new SurveyType(editableEntity.SurveyType, AppState.Culture);


                // The two hierarchies are mutually exclusive by survey kind. For example, a custom
                // survey with both selected keeps the trigger id and sends a null exception id.
                editableEntity.TriggerHierarchyId = (isCustom == true && editableEntity.TriggerHierarchyObj != null) ? editableEntity.TriggerHierarchyObj.StoreHierarchyId : null;
                editableEntity.ExceptionHierarchyId = (isCustom == false && editableEntity.ExceptionHierarchyObj != null) ? editableEntity.ExceptionHierarchyObj.StoreHierarchyId : null;
                // The incentive hierarchy is kept for both custom and non-custom surveys.
                editableEntity.IncentivesHierarchyId = editableEntity.IncentiveHierarchyObj != null ? editableEntity.IncentiveHierarchyObj.StoreHierarchyId : null;

                editableEntity.MenuItemBased = isCustom == true ? editableEntity.MenuItemBased : null;
                // IsLateDelivery survives only for a custom survey whose selected order types
                // include the one with OrderTypeId 3; otherwise it becomes null even if the user
                // ticked it.
                editableEntity.IsLateDelivery = isCustom == true && editableEntity.OrderTypes_List.FirstOrDefault(x => x.OrderType_.OrderTypeId == 3 && x.IsSelected == true) != null ? editableEntity.IsLateDelivery : null;

                // An unselected template picker yields a null id rather than a default value.
                editableEntity.InviteEmailTemplateId = editableEntity.Invite_TemplateObj is null ? null : editableEntity.Invite_TemplateObj.Id;
                editableEntity.ReminderEmailTemplateId = editableEntity.Reminder_TemplateObj is null ? null : editableEntity.Reminder_TemplateObj.Id;
                editableEntity.ResponseEmailTemplateId = editableEntity.Response_TemplateObj is null ? null : editableEntity.Response_TemplateObj.Id;


                // Refreshes the model's DeliveryMethods from the checked list items; the create
                // DTO below sends only their ids.
                editableEntity.DeliveryMethods = editableEntity.DeliveryMethods_List
                    .Where(x => x.IsSelected == true)
                    .Select(x => x.DeliveryMethod_)
                    .ToList();

                // New surveys are created and the method returns early; everything after this
                // block is the update path.
                if (_isNewEntity)
                {
                    // The message, invite, reminder and response texts are serialized to JSON
                    // strings with Newtonsoft, and the brand comes from the signed-in user.
                    var dto = new Survey_CreateDTO
                    {
                        BrandId = AppState.User.Brand.BrandId,
                        Name = editableEntity.Name,
                        IsActive = editableEntity.IsActive,
                        SurveyTypeId = editableEntity.SurveyTypeId,
                        Delay = editableEntity.Delay,
                        ExpiresIn = editableEntity.ExpiresIn,
                        NextInviteCompletedDays = editableEntity.NextInviteCompletedDays,
                        NextInviteViewedDays = editableEntity.NextInviteViewedDays,
                        ReminderEmailDays = editableEntity.ReminderEmailDays,
                        StartDate = editableEntity.StartDate,
                        MessageReceiptJson = JsonConvert.SerializeObject(editableEntity.MessageReceipt),
                        InviteTextJson = JsonConvert.SerializeObject(editableEntity.InviteText),
                        ReminderTextJson = JsonConvert.SerializeObject(editableEntity.ReminderText),
                        ResponseTextJson = JsonConvert.SerializeObject(editableEntity.ResponseText),
                        TriggerHierarchyId = editableEntity.TriggerHierarchyId,
                        ExceptionHierarchyId = editableEntity.ExceptionHierarchyId,
                        SingleUsePromo = editableEntity.SingleUsePromo,
                        AutoApply = editableEntity.AutoApply,
                        MenuItemBased = editableEntity.MenuItemBased,
                        IsLateDelivery = editableEntity.IsLateDelivery,
                        IncentivesHierarchyId = editableEntity.IncentivesHierarchyId,
                        InviteEmailTemplateId = editableEntity.InviteEmailTemplateId,
                        ReminderEmailTemplateId = editableEntity.ReminderEmailTemplateId,
                        ResponseEmailTemplateId = editableEntity.ResponseEmailTemplateId,
                        DeliveryMethods = editableEntity.DeliveryMethods_List
                            .Where(x => x.IsSelected == true)
                            .Select(x => x.DeliveryMethod_.DeliveryMethodId)
                            .ToArray(),
                        Body = ConsoleModelConvertor.SurveyBodyToDTO(editableEntity.Body),
                    };
                    // The order filters and item list are filled only for custom surveys, each
                    // taken from the checked entries of its list.
                    if (isCustom == true)
                    {
                        dto.OrderSources = editableEntity.OrderSources_List
                            .Where(x => x.IsSelected == true)
                            .Select(x => x.OrderSource_.SurveyOrderSourceId)
                            .ToArray();

                        dto.OrderServingMethods = editableEntity.OrderServingMethod_List
                            .Where(x => x.IsSelected == true)
                            .Select(x => x.OrderServingMethod_.OrderServingMethodId)
                            .ToArray();

                        dto.OrderTypes = editableEntity.OrderTypes_List
                            .Where(x => x.IsSelected == true)
                            .Select(x => x.OrderType_.OrderTypeId)
                            .ToArray();

                        dto.CustomerTypes = editableEntity.CustomerType_List
                            .Where(x => x.IsSelected == true)
                            .Select(x => x.CustomerType_.CustomerTypeId)
                            .ToArray();

                        // Items are sent only when MenuItemBased is true. For non-custom surveys
                        // MenuItemBased was already nulled, and this line is not reached.
                        dto.Items = editableEntity.MenuItemBased == true ? editableEntity.SelectedItems : Array.Empty<int>();

                        // Only Store-typed nodes of the custom hierarchy selection become store
                        // keys, with duplicates removed. Without a trigger hierarchy, an empty
                        // list is sent.
                        dto.Stores = dto.TriggerHierarchyId != null
                             ? editableEntity.SelectedCustomHierarchyItems
                                .Where(x => x.ObjectType == ObjectType.Store)
                                .Select(x => x.Id)
                                .Distinct()
                                .ToList()
                            : new List<string> { };
                    }

                    if (isCustom == false)
                    {
                        // Non-custom surveys take their stores from the primary hierarchy
                        // selection, but only when an exception hierarchy is set.
                        dto.Stores = dto.ExceptionHierarchyId != null
                             ? editableEntity.SelectedPrimaryHierarchyItems
                                .Where(x => x.ObjectType == ObjectType.Store)
                                .Select(x => x.Id)
                                .Distinct()
                                .ToList()
                            : new List<string> { };
                    }

                    // Each incentive uses the survey-level IsAutoApply flag and hierarchy id. The
                    // hierarchy id is an empty string, not null, when none is chosen. Default
                    // incentives get their stores from GetDefaultIncentiveStoresOnSave, and the
                    // others from their own Store-typed selections. Coupon must be set on every
                    // incentive.
                    dto.Incentives = editableEntity.Incentives.Select(x => new SurveyIncentive_CreateDTO
                        {
                            CouponId = x.Coupon.CouponId,
                            ExpireDays = x.Day,
                            IsAutoApply = editableEntity.IsAutoApply,
                            StoreHierarchyId = editableEntity.IncentiveHierarchyObj != null
                                ? editableEntity.IncentiveHierarchyObj.StoreHierarchyId
                                : "",
                            IsDefault = x.IsDefault,
                            DescriptionsJson = JsonConvert.SerializeObject(x.Descriptions),
                            StoreKeys = x.IsDefault
                                ? GetDefaultIncentiveStoresOnSave(x)
                                : x.SelectedHierarchyItems
                                    .Where(c => c.ObjectType == ObjectType.Store)
                                    .Select(d => d.Id)
                                    .Distinct()
                                    .ToList(),
                            InviteEmailTemplateId = ( x?.InviteTemplate?.Id),
                            ReminderEmailTemplateId =(x?.ReminderTemplate?.Id),
                            ResponseEmailTemplateId =(x?.ResponseTemplate?.Id)
                        })
                        .ToList();
                    // A null result, or a null conversion, adds nothing to the lists and raises no
                    // error, so the grid simply does not show the new row.
                    var surveyDTO = await _surveyRepo.CreateSurveyAsync(dto);
                    if (surveyDTO != null)
                    {
                        var survey = ConsoleModelConvertor.SurveyFromDTO(surveyDTO, AppState.Culture);
                        if (survey != null)
                        {
                            // Both the unfiltered and the displayed list get the new survey so
                            // that the grid shows it without a reload.
                            _allSurveys.Add(survey);
                            _surveys.Add(survey);
                        }
                    }

                    return;
                }

                // The convertor builds the base update DTO. Body is then set explicitly through
                // SurveyBodyToDTO, the same conversion the create path uses.
                var updateDto = ConsoleModelConvertor.SurveyToDTO(editableEntity);
                updateDto.Body = ConsoleModelConvertor.SurveyBodyToDTO(editableEntity.Body);

                // Unlike the create path, the update DTO carries the selected option objects and a
                // List of item ids rather than id arrays.
                if (isCustom == true)
                {
                    updateDto.OrderSources = editableEntity.OrderSources_List
                        .Where(x => x.IsSelected == true)
                        .Select(x => x.OrderSource_)
                        .ToList();

                    updateDto.OrderServingMethods = editableEntity.OrderServingMethod_List
                        .Where(x => x.IsSelected == true)
                        .Select(x => x.OrderServingMethod_)
                        .ToList();

                    updateDto.OrderTypes = editableEntity.OrderTypes_List
                        .Where(x => x.IsSelected == true)
                        .Select(x => x.OrderType_)
                        .ToList();

                    updateDto.CustomerTypes = editableEntity.CustomerType_List
                        .Where(x => x.IsSelected == true)
                        .Select(x => x.CustomerType_)
                        .ToList();
                    updateDto.Items = editableEntity.MenuItemBased == true ? editableEntity.SelectedItems.ToList() : new List<int>();

                    // Store selection follows the same rule as on create: Store-typed,
                    // deduplicated, and empty when no trigger hierarchy is set.
                    updateDto.Stores = updateDto.TriggerHierarchyId != null
                        ? editableEntity.SelectedCustomHierarchyItems
                            .Where(x => x.ObjectType == ObjectType.Store)
                            .Select(x => x.Id)
                            .Distinct()
                            .ToList()
                        : new List<string> { };
                }

                if (isCustom == false)
                {
                    updateDto.Stores = updateDto.ExceptionHierarchyId != null
                        ? editableEntity.SelectedPrimaryHierarchyItems
                            .Where(x => x.ObjectType == ObjectType.Store)
                            .Select(x => x.Id)
                            .Distinct()
                            .ToList()
                        : new List<string> { };
                }

                // SurveyIncentiveId is included here, unlike on create; the other fields are
                // mapped the same way as in the create path.
                updateDto.Incentives = editableEntity.Incentives.Select(x => new SurveyIncentive_CreateDTO
                    {
                        SurveyIncentiveId = x.SurveyIncentiveId,
                        CouponId = x.Coupon.CouponId,
                        ExpireDays = x.Day,
                        IsAutoApply = editableEntity.IsAutoApply,
                        StoreHierarchyId = editableEntity.IncentiveHierarchyObj != null
                            ? editableEntity.IncentiveHierarchyObj.StoreHierarchyId
                            : "",
                        IsDefault = x.IsDefault,
                        DescriptionsJson = JsonConvert.SerializeObject(x.Descriptions),
                        StoreKeys = x.IsDefault 
                            ? GetDefaultIncentiveStoresOnSave(x)
                            : x.SelectedHierarchyItems
                                .Where(a => a.ObjectType == ObjectType.Store)
                                .Select(b => b.Id)
                                .Distinct()
                                .ToList(),
                        InviteEmailTemplateId = ( x?.InviteTemplate?.Id),
                        ReminderEmailTemplateId =(x?.ReminderTemplate?.Id),
                        ResponseEmailTemplateId =(x?.ResponseTemplate?.Id)
                    })
                    .ToList();

                // When the repository reports failure, the local lists are left unchanged and the
                // edit is not cancelled.
                if (await _surveyRepo.SaveSurveyAsync(updateDto))
                {
                    // First throws if the survey is not in _surveys; that exception goes to the
                    // general catch, which cancels the save and rethrows.
                    var survey =
                        _surveys.First(x => x.SurveyId == editableEntity.SurveyId);
                    // Only these six fields are copied onto the displayed survey.
                    survey.Name = editableEntity.Name;
                    survey.SurveyType = editableEntity.SurveyType;
                    survey.SurveyTypeId = editableEntity.SurveyTypeId;
                    survey.StartDate = editableEntity.StartDate;
                    survey.Delay = editableEntity.Delay;
                    survey.IsActive = editableEntity.IsActive;

                    var allSurvey =
                        _allSurveys.First(x => x.SurveyId == editableEntity.SurveyId);
                }
            }

            catch (ApiException ex)
            {
                // API errors are handed to the shared handler and the grid save is cancelled, but
                // the exception is not rethrown.
                apiExHandler.HandleApiException(ex);
                e.Cancel = true;
            }
            catch (Exception ex)
            {
                // Any other exception is written to the console and cancels the save, then
                // rethrown to the caller.
                Console.WriteLine("Exception: " + ex.Message + " StackTrace: " + ex.StackTrace);
                e.Cancel = true;
                throw;
            }
            finally
            {
                // Runs on success, early return and failure alike, clearing the progress flag and
                // hiding the toolbar panel.
                AppState.InProgress = false;
                ShowToolBarPanel = false;
            }
        }
    }
}
