/*
 * Code-behind for the campaigns grid page. On save, the grid handler turns the edited campaign
 * into either a create DTO or an update DTO and sends it through the campaign repo. On success it
 * updates the in-memory _campaigns list, re-attaching coupon details taken from _editData.
 * DeliveryConfigConverter maps between the typed schedule objects (SpecObj, RecObj) and the
 * untyped DeliveryConfig, and both save paths call it before building the DTO. The button-class
 * helpers read _editCamp to mark the active delivery type or recurrence pattern.
 * AppState.InProgress is raised around the repo calls and cleared in a finally block.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Marketing;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Campaign;
using Lib_Common.Shared.Model.Coupon;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Schedule;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Lib_Common.Shared.Exceptions;
using Newtonsoft.Json.Linq;
using System;

namespace App_ConsoleDx.Features.Marketing.Campaigns
{
    [Authorize]
    [Route("/campaigns")]
    public partial class Campaigns : LocalizedComponent
    {
        #region Properties

        /// <summary>
        /// Rows shown in the grid. A create appends one entry. An update replaces the list with a
        /// filtered copy and then appends the converted campaign.
        /// </summary>
        public List<Campaign>? _campaigns { get; set; }
        private string TextMessage { get; set; }
        /// <summary>
        /// Campaign currently being edited. ActiveButtonColor, ResetRecurObjManual and
        /// DeliveryConfigConverter all read or write this object rather than a parameter, so it
        /// must be set before they run.
        /// </summary>
        public EditCampaign? _editCamp { get; set; }
        /// <summary>
        /// Holds the loaded coupon list that both save paths search by CouponId to rebuild a
        /// campaign's Coupon after saving.
        /// </summary>
        private CampaignEditDataDTO _editData = new();

        #endregion

        #region EventCallbacks

        /// <summary>
        /// Save handler for the grid's edit form. e.IsNew chooses between the create path and the
        /// update path. The grid's EditModel is expected to be an EditCampaign, because the `as`
        /// cast gives null for any other type.
        /// </summary>
        private async Task Grid_EditModelSavingAsync(GridEditModelSavingEventArgs e)
        {
            var editModel = e.EditModel as EditCampaign;

            try
            {
                // The finally block resets this flag on every exit, including an ApiException and
                // the early returns when conversion yields null.
                AppState.InProgress = true;
                if (e.IsNew)
                {
                    // Must run before the DTO is built, so that DeliveryConfig holds the typed
                    // schedule for the selected delivery type instead of a stale value.
                    editModel = DeliveryConfigConverter(editModel, true);

                    // Fields are cleared when their option is off. CouponExpiration is null when
                    // Days is the default pair or the coupon is not single-use. EmailTemplateId is
                    // set only when IsEmail is on and a template exists. The DaysRange bounds are
                    // set only when OrderedInId is DaysRange. CouponCode is set only when
                    // IsCouponCode is on, the code is non-empty and a coupon is chosen. Only tree
                    // items of type Store are sent, and Status is always Active.
                    var createDto = new Campaign_CreateDTO
                    {
                        Name = editModel.Name,
                        BrandId = AppState.User.Brand.BrandId,
                        CouponId = editModel.Coupon?.CouponId,
                        CouponExpiration = editModel.Days.Equals(default(KeyValuePair<short, string>)) || !editModel.IsSingleUseCoupon ? null : editModel.Days.Key,
                        HierarchyId = editModel.StoreHierDTO?.StoreHierarchyId ?? "",
                        IsOrderedIn = editModel.IsOrderedIn,
                        OrderedInId = editModel.OrderedInId,
                        OrderedInLastDays = GetOrderInLastDay(),
                        DeliveryTime = editModel.DeliveryTimeKVP.Key,
                        EmailTemplateId = !editModel.IsEmail || editModel.EmailTemplate == null ? null : editModel.EmailTemplate.Id,
                        IsActive = editModel.IsActive,
                        DeliveryConfigTypeId = editModel.DeliveryConfigTypeId,
                        DeliveryConfig = editModel.DeliveryConfig,
                        Stores = editModel.TreeDataItems.Where(x => x.ObjectType == ObjectType.Store).Select(x => x.Id).ToArray(),
                        CustomerTypes = editModel.CustomerTypes.Where(x => x.IsSelected).Select(x => x.CustomerType_.CustomerTypeId).ToArray(),
                        CommunicationMethod = GetCommunicationMethod(),
                        Status = CampaignStatus.Active,
                        TextMessage = editModel.IsText ? editModel.TextMessage : null, 
                        CouponCode = editModel.IsCouponCode && string.IsNullOrEmpty(editModel.CouponCode) == false && editModel.Coupon != null ? editModel.CouponCode : null,

                        OrderedInStartDate = editModel.OrderInStartDate,
                        OrderedInLastDate = editModel.OrderInEndDate,
                        DaysRangeStart = editModel.OrderedInId == CampaignOrderCount.DaysRange ? editModel.DaysRangeStart : null ,
                        DaysRangeEnd = editModel.OrderedInId == CampaignOrderCount.DaysRange ? editModel.DaysRangeEnd : null ,
                        EmailService = editModel.EmailServiceObj.Key,
                    };

                    // A null result leaves the grid list untouched. The created campaign returned
                    // by the repo, not the local edit model, becomes the new row.
                    var campaignConverted = await _campRepo.CreateCampaignAsync(createDto);

                    if (campaignConverted != null)
                    {
                        var convert = ConsoleModelConvertor.CampaignFromDTO(campaignConverted);

                        if (convert == null)
                        {
                            return;
                        }

                        if (convert.CouponId != null)
                        {
                            // The converted campaign carries only CouponId. If a matching coupon
                            // is found, a display Coupon is rebuilt with the current culture and
                            // that coupon's names. Otherwise Coupon keeps whatever the converter
                            // produced.
                            var convertToCoupon = _editData.Coupons.FirstOrDefault(x => x.CouponId == convert.CouponId);
                            if (convertToCoupon != null)
                            {
                                convert.Coupon = new Models.Coupon(AppState.Culture)
                                {
                                    CouponId = convertToCoupon.CouponId,
                                    PricePointGroupId = convertToCoupon.PricePointGroupId,
                                    Names = convertToCoupon.Names
                                };
                            }
                        }

                        _campaigns.Add(convert);
                    }
                }
                else
                {
                    // Same conversion as the create path, so both DTOs carry the same
                    // DeliveryConfig.
                    editModel = DeliveryConfigConverter(editModel, true);

                    // Mirrors the create DTO with the same clearing rules, plus CampaignId. Stores
                    // is built as a List here, and each selected customer type becomes a
                    // CampaignCustomerTypeDTO. When a type has no names, an empty list is sent
                    // instead of null.
                    var saveDTO = new CampaignDTO
                    {
                        CampaignId = editModel.CampaignId,
                        Name = editModel.Name,
                        BrandId = AppState.User.Brand.BrandId,
                        CouponId = editModel.Coupon?.CouponId,
                        CouponExpiration = editModel.Days.Equals(default(KeyValuePair<short, string>)) || !editModel.IsSingleUseCoupon ? null : editModel.Days.Key,
                        HierarchyId = editModel.StoreHierDTO?.StoreHierarchyId ?? "",
                        IsOrderedIn = editModel.IsOrderedIn,
                        OrderedInId = editModel.OrderedInId,
                        OrderedInLastDays = GetOrderInLastDay(),
                        DeliveryTime = editModel.DeliveryTimeKVP.Key,
                        EmailTemplateId = !editModel.IsEmail || editModel.EmailTemplate == null ? null : editModel.EmailTemplate.Id,
                        IsActive = editModel.IsActive,
                        DeliveryConfigTypeId = editModel.DeliveryConfigTypeId,
                        DeliveryConfig = editModel.DeliveryConfig,
                        Stores = editModel.TreeDataItems.Where(x => x.ObjectType == ObjectType.Store).Select(x => x.Id).ToList(),
                        CustomerTypes = editModel.CustomerTypes.Where(x => x.IsSelected).Select(x => new CampaignCustomerTypeDTO{CustomerTypeId = x.CustomerType_.CustomerTypeId, Names = x.CustomerType_.Names ?? new List<LocalizedText>()}).ToList(),
                        CommunicationMethod = GetCommunicationMethod(),
                        Status = CampaignStatus.Active,
                        TextMessage = editModel.IsText ? editModel.TextMessage : null,
                        CouponCode = editModel.IsCouponCode && string.IsNullOrEmpty(editModel.CouponCode) == false && editModel.Coupon != null ? editModel.CouponCode : null,
                        
                        OrderedInStartDate = editModel.OrderInStartDate,
                        OrderedInLastDate = editModel.OrderInEndDate,
                        DaysRangeStart = editModel.OrderedInId == CampaignOrderCount.DaysRange ? editModel.DaysRangeStart : null ,
                        DaysRangeEnd = editModel.OrderedInId == CampaignOrderCount.DaysRange ? editModel.DaysRangeEnd : null ,
                        EmailService= editModel.EmailServiceObj.Key,
                    };

                    // The local list changes only when the repo reports success. A false result
                    // leaves the grid showing the pre-edit row.
                    if (await _campRepo.SaveCampaignAsync(saveDTO))
                    {
                        // Removes the old entry by CampaignId and then appends the converted one.
                        // As a result, an edited campaign ends up at the end of the list.
                        _campaigns = _campaigns
                                .Where(x => x.CampaignId != saveDTO.CampaignId)
                                .ToList();

                        // Converted from the DTO that was sent, not from a server response, so the
                        // row reflects exactly what the page submitted.
                        var convert = ConsoleModelConvertor.CampaignFromDTO(saveDTO);

                        if (convert == null)
                        {
                            return;
                        }

                        if (convert.CouponId != null)
                        {
                            var convertToCoupon = _editData.Coupons.FirstOrDefault(x => x.CouponId == convert.CouponId);
                            if (convertToCoupon != null)
                            {
                                convert.Coupon = new Models.Coupon(AppState.Culture)
                                {
                                    CouponId = convertToCoupon.CouponId,
                                    PricePointGroupId = convertToCoupon.PricePointGroupId,
                                    Names = convertToCoupon.Names
                                };
                            }
                        }

                        _campaigns.Add(convert);
                    }
                }
            }
            catch(ApiException ex) 
            {
                // Only ApiException is caught here; any other exception propagates after the
                // finally block clears InProgress.
                apiExHandler.HandleApiException(ex);
            }
            finally 
            {
                AppState.InProgress = false;
            }
        }

        #endregion

        #region Methods

        #region DataRetrievalMethods

        /// <summary>
        /// Loads the codes of the chosen coupon into _couponCodes and pre-fills
        /// _editCamp.CouponCode. With exactly one code, for example ["A1"], CouponCode becomes
        /// "A1". With zero or several codes it is set to null, so the user must pick one. A null
        /// coupon returns at once without loading anything.
        /// </summary>
        public async Task GetCouponCodesAsync(App_ConsoleDx.Models.Coupon? coupon)
        {
            try
            {
                if (coupon == null)
                {
                    return;
                }
                AppState.InProgress = true;

                var list = await _couponRepo.GetCouponCodesByIdAsync(
                    AppState.User.Brand.BrandId,
                    coupon.CouponId
                );

                _couponCodes = list.Select(x => x.Code).ToList();

                if (_couponCodes != null && _couponCodes.Count == 1)
                {
                    _editCamp.CouponCode = _couponCodes.First();
                }
                else
                {
                    _editCamp.CouponCode = null;
                }

                return;
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        #endregion

        /// <summary>
        /// Gives the CSS class for a delivery-type button. The class is "btn-Active" only when id
        /// equals the int value of _editCamp.DeliveryConfigTypeId and that type is SpecificDate or
        /// Recurring. For example, with Recurring selected, id (int)Recurring gets "btn-Active" and
        /// id (int)SpecificDate gets an empty string.
        /// </summary>
        private string ActiveButtonColor(int id)
        {
            switch(_editCamp.DeliveryConfigTypeId)
            {
                case DeliveryConfigIdEnum.SpecificDate:
                    if (id == (int)DeliveryConfigIdEnum.SpecificDate)
                    {
                        return "btn-Active";
                    }
                    break;
                case DeliveryConfigIdEnum.Recurring:
                    if (id == (int)DeliveryConfigIdEnum.Recurring)
                    {
                        return "btn-Active";
                    }
                    break;
            }
            return string.Empty;
        }

        /// <summary>
        /// Clears the fields of every recurrence pattern except occurs. For example, Weekly clears
        /// the daily, monthly and yearly fields but keeps _recurWeeks and the weekday checkboxes.
        /// Counts are reset to 0, flags to null, and selections to a default key-value pair,
        /// meaning nothing is chosen.
        /// </summary>
        private void ResetRecurObjManual(RecurrOccurencyEnum occurs)
        {
            if (occurs != RecurrOccurencyEnum.Daily)
            {
                // A null flag means neither daily option is chosen yet.
                _editCamp._recurDailyIsEveryWeekDay = null;
                _editCamp._recurDays = 0;
            }

            if (occurs != RecurrOccurencyEnum.Weekly)
            {
                _editCamp._recurWeeks = 0;
                // Checkboxes are unticked in place rather than replaced, so the same list stays
                // bound to the form.
                _editCamp._recurWeeklyDayCheckbox.ForEach(x => { x.IsChecked = false; });
            }

            if (occurs != RecurrOccurencyEnum.Monthly)
            {
                _editCamp._recurMonthlyIsSpecificDayOfMonth = null;

                _editCamp._recurDaysMonthly = 0;
                _editCamp._recurMonths = 0;
                _editCamp._recurMonthsSpecific = 0;

                // Both the ordinal and the day-of-week selections are cleared together, since
                // together they describe one monthly option.
                _editCamp._ordinalNumberMonthKVP = new KeyValuePair<OrdinalNumber, String>();
                _editCamp._dayOfWeekMonthKVP = new KeyValuePair<DayOfWeek, string>();
            }

            if (occurs != RecurrOccurencyEnum.Yearly)
            {
                _editCamp._recurYearlyIsSpecificDayOfYear = null;

                _editCamp._recurYears = 0;

                _editCamp._ordinalNumberYearKVP = new KeyValuePair<OrdinalNumber, string>();
                _editCamp._dayOfWeekYearKVP = new KeyValuePair<DayOfWeek, string>();

                // Day and month selections, including the specific-month one, are reset so that no
                // yearly date remains after leaving Yearly.
                _editCamp._dayKVP = new KeyValuePair<int, string>();
                _editCamp._monthKVP = new KeyValuePair<int, string>();
                _editCamp._monthKVPSpecific = new KeyValuePair<int, string>();
            }


        }

        /// <summary>
        /// Gives the CSS class for a recurrence-pattern button. Every call first clears the fields
        /// of the patterns other than occurs, so evaluating it for any button also resets
        /// unselected patterns. It returns "btn-Active" only when id equals the int value of
        /// occurs.
        /// </summary>
        private string ActiveButtonColor(int id, RecurrOccurencyEnum occurs)
        {
            ResetRecurObjManual(occurs);

            switch (occurs) 
            {
                // Each button id is the RecurrOccurencyEnum value of its pattern.
                case RecurrOccurencyEnum.Daily: 
                    if(id == (int)RecurrOccurencyEnum.Daily)
                    {
                        return "btn-Active";
                    }
                    break;
                case RecurrOccurencyEnum.Weekly:
                    if (id == (int)RecurrOccurencyEnum.Weekly)
                    {
                        return "btn-Active";
                    }
                    break;
                case RecurrOccurencyEnum.Monthly:
                    if (id == (int)RecurrOccurencyEnum.Monthly)
                    {
                        return "btn-Active";
                    }
                    break;
                case RecurrOccurencyEnum.Yearly:
                    if (id == (int)RecurrOccurencyEnum.Yearly)
                    {
                        return "btn-Active";
                    }
                    break;

            }
            // Reached when id does not match occurs, or when occurs is none of the four handled
            // patterns.
            return string.Empty;
        }
        /// <summary>
        /// Converts in two directions, chosen by convertToObj. True copies the typed schedule into
        /// DeliveryConfig before saving. False rebuilds SpecObj and RecObj from a loaded
        /// DeliveryConfig. The type is always read from _editCamp, not from edit, so both must
        /// refer to the same delivery type.
        /// </summary>
        private EditCampaign DeliveryConfigConverter(EditCampaign edit, bool convertToObj)
        {
            if(convertToObj)
            {
                switch (_editCamp.DeliveryConfigTypeId)
                {
                    case DeliveryConfigIdEnum.SpecificDate:
                        edit.DeliveryConfig = edit.SpecObj;
                        break;
                    case DeliveryConfigIdEnum.Recurring:
                        // The recurring schedule is rebuilt from OccurEnum and the form fields
                        // each time, so edits made since loading are included.
                        edit.RecObj = DeliveryConfigRecurConverter(edit.OccurEnum);
                        edit.DeliveryConfig = edit.RecObj;
                        break;
                }
                // For any other delivery type, DeliveryConfig is returned unchanged.
                return edit;
            }


            // With no stored config, SpecObj and RecObj keep their current values.
            if(edit.DeliveryConfig == null)
            {
                return edit;
            }

            switch (_editCamp.DeliveryConfigTypeId)
            {
                case DeliveryConfigIdEnum.SpecificDate:
                    // The stored config may be a JObject, for example after JSON deserialization,
                    // or an already typed object. It is deserialized in the first case, cast in
                    // the second, and replaced by an empty schedule otherwise. The recurring
                    // object is reset so that only one schedule is populated.
                    edit.SpecObj = (edit.DeliveryConfig as JObject)?.ToObject<DeliveryConfig_SpecificDate>() ??
                                   edit.DeliveryConfig as DeliveryConfig_SpecificDate ?? new DeliveryConfig_SpecificDate();
                    edit.RecObj = new DeliveryConfig_Recurring();
                    break;
                case DeliveryConfigIdEnum.Recurring:
                    edit.RecObj = (edit.DeliveryConfig as JObject)?.ToObject<DeliveryConfig_Recurring>() ??
                                   edit.DeliveryConfig as DeliveryConfig_Recurring ?? new DeliveryConfig_Recurring();
                    // The specific-date object is reset with a null Date, so no date is carried
                    // over into a recurring campaign.
                    edit.SpecObj = new DeliveryConfig_SpecificDate{ Date = null};
                    // The edit returned by the DeliveryConfigRecurConverter overload replaces
                    // edit, so its result is what this method returns.
                    edit = DeliveryConfigRecurConverter(edit);
                    break;

            }
            return edit;
        }
        #endregion
    }
}
