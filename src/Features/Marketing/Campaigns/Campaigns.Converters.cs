/*
 * Translates a campaign's recurring-delivery schedule between the stored DeliveryConfig_Recurring
 * object and the flat recurrence fields on the edit model, and handles the editor's UI events.
 * Both sides of the conversion go through the shared _editCamp model and the lookup dictionaries
 * dayOfWeeks, ordinalNumbers, _monthDict and _dayDict. CreateDict fills the day-of-week and
 * ordinal lookups and the weekly checkbox list that the converters read. Event handlers set the
 * email/text and coupon flags, build the customer-segment label, restrict calendar dates and
 * re-run single-property validation through _editContext when it exists.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Extensions;
using Lib_Common.Shared.Model.Campaign;
using Lib_Common.Shared.Model.Schedule;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.JSInterop;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Claims;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace App_ConsoleDx.Features.Marketing.Campaigns;

public partial class Campaigns : LocalizedComponent
{
    #region "Misc. Variables"
    /// <summary>
    /// Decides whether the edit-to-fields converter reads the occurrence type from the edit model's
    /// own OccurEnum (new campaign) or from the stored RecObj.Occurs (existing campaign).
    /// </summary>
    private bool _isNewEntity;
    #endregion

    #region "Converters"
    /// <summary>
    /// Copies the stored recurrence sub-object that matches the occurrence type into the edit
    /// model's flat UI fields and returns the same instance. A missing sub-object leaves the fields
    /// untouched. Null counts become 0, and a missing Calc_Day falls back to First and Monday.
    /// </summary>
    private EditCampaign DeliveryConfigRecurConverter(EditCampaign edit)
    {
        RecurrOccurencyEnum num = _isNewEntity ? edit.OccurEnum : edit.RecObj.Occurs;
        switch (num)
        {
            case RecurrOccurencyEnum.Recur_Daily:
                if (edit.RecObj.RecurrecyDaily != null)
                {
                    edit._recurDailyIsEveryWeekDay = edit.RecObj.RecurrecyDaily.IsEveryWeekDay;
                    edit._recurDays = edit.RecObj.RecurrecyDaily.EveryDays ?? default(int);
                }
                break;

            case RecurrOccurencyEnum.Recur_Weekly:
                if (edit.RecObj.RecurrecyWeekly != null)
                {
                    edit._recurWeeks = edit.RecObj.RecurrecyWeekly.EveryWeeks ?? default(int);
                    // Replaces the checkbox list with seven entries in DayOfWeek value order,
                    // Sunday first, each checked when the stored day array contains that day.
                    edit._recurWeeklyDayCheckbox = Enum.GetValues(typeof(DayOfWeek)).Cast<DayOfWeek>().Select(day => new DayWeekCheckBox() { IsChecked = edit.RecObj.RecurrecyWeekly.DaysOfWeek.Contains(day), Day = day }).ToList();
                }
                break;

            case RecurrOccurencyEnum.Recur_Monthly:
                if (edit.RecObj.RecurrecyMonthly != null)
                {
                    edit._recurMonthlyIsSpecificDayOfMonth = edit.RecObj.RecurrecyMonthly.IsSpecificDayOfMonth;
                    edit._recurDaysMonthly = edit.RecObj.RecurrecyMonthly.Specific_Day ?? default(int);
                    edit._recurMonths = edit.RecObj.RecurrecyMonthly.Specific_Month ?? default(int);
                    // A key absent from the lookup yields a default pair whose text is null, so
                    // the matching dropdown shows nothing selected.
                    edit._ordinalNumberMonthKVP = ordinalNumbers.TryGetValue(edit.RecObj.RecurrecyMonthly.Calc_Day?.OrdinalNumber ?? OrdinalNumber.First, out string valEntityOrdinMon) ? new KeyValuePair<OrdinalNumber, string>(edit.RecObj.RecurrecyMonthly.Calc_Day?.OrdinalNumber ?? OrdinalNumber.First, valEntityOrdinMon) : default;
                    edit._dayOfWeekMonthKVP = dayOfWeeks.TryGetValue(edit.RecObj.RecurrecyMonthly.Calc_Day?.Calc_DayOfWeek ?? DayOfWeek.Monday, out string valDayMon) ? new KeyValuePair<DayOfWeek, string>(edit.RecObj.RecurrecyMonthly.Calc_Day?.Calc_DayOfWeek ?? DayOfWeek.Monday, valDayMon) : default;
                    edit._recurMonthsSpecific = edit.RecObj.RecurrecyMonthly.Calc_Day?.Calc_NumberOfMonths ?? default(int);
                }
                break;

            case RecurrOccurencyEnum.Recur_Yearly:
                if (edit.RecObj.RecurrecyYearly != null)
                {
                    edit._recurYears = edit.RecObj.RecurrecyYearly.EveryYears ?? default(int);
                    edit._recurYearlyIsSpecificDayOfYear = edit.RecObj.RecurrecyYearly.IsSpecificDayOfYear;
                    if (edit.RecObj.RecurrecyYearly.IsSpecificDayOfYear == true)
                    {
                        // The month must be resolved before the day, because GetDaysOfMonth
                        // rebuilds _dayDict from the month key, and the day lookup below reads
                        // that new dictionary.
                        edit._monthKVP = _monthDict.TryGetValue(edit.RecObj.RecurrecyYearly.Specific_Month ?? default(int), out string valMon) ? new KeyValuePair<int, string>(edit.RecObj.RecurrecyYearly.Specific_Month ?? default(int), valMon) : default;
                        GetDaysOfMonth(edit._monthKVP);
                        edit._dayKVP = _dayDict.TryGetValue(edit.RecObj.RecurrecyYearly.Specific_Day ?? default(int), out string valDay) ? new KeyValuePair<int, string>(edit.RecObj.RecurrecyYearly.Specific_Day ?? default(int), valDay) : default;
                    };
                    if (edit.RecObj.RecurrecyYearly.Calc_Day != null && edit.RecObj.RecurrecyYearly.IsSpecificDayOfYear == false)
                    {
                        edit._ordinalNumberYearKVP = ordinalNumbers.TryGetValue(edit.RecObj.RecurrecyYearly.Calc_Day?.OrdinalNumber ?? OrdinalNumber.First, out string valEntityOrdinYr) ? new KeyValuePair<OrdinalNumber, string>(edit.RecObj.RecurrecyYearly.Calc_Day?.OrdinalNumber ?? OrdinalNumber.First, valEntityOrdinYr) : default;
                        edit._dayOfWeekYearKVP = dayOfWeeks.TryGetValue(edit.RecObj.RecurrecyYearly.Calc_Day?.Calc_DayOfWeek ?? DayOfWeek.Monday, out string val) ? new KeyValuePair<DayOfWeek, string>(edit.RecObj.RecurrecyYearly.Calc_Day?.Calc_DayOfWeek ?? DayOfWeek.Monday, val) : default;
                        edit._monthKVPSpecific = _monthDict.TryGetValue(edit.RecObj.RecurrecyYearly.Calc_Day?.Month ?? default(int), out string valMon) ? new KeyValuePair<int, string>(edit.RecObj.RecurrecyYearly.Calc_Day?.Month ?? default(int), valMon) : default;
                    }
                }
                break;
        }

        // For an existing campaign, the UI's occurrence selector is synced to the stored type
        // after the fields are filled.
        if (!_isNewEntity)
        {
            edit.OccurEnum = edit.RecObj.Occurs;
        }

        return edit;
    }

    /// <summary>
    /// Builds a new recurring config from the current edit model. The argument picks which one
    /// sub-object gets filled, and the other sub-objects are left unset. Occurs is always taken
    /// from _editCamp.OccurEnum.
    /// </summary>
    private DeliveryConfig_Recurring DeliveryConfigRecurConverter(RecurrOccurencyEnum num)
    {
        DeliveryConfig_Recurring obj = new DeliveryConfig_Recurring()
        {
            StartDate = _editCamp.RecObj.StartDate,
            EndDate = _editCamp.RecObj.EndDate,
            Occurs = _editCamp.OccurEnum,
        };
        switch (num)
        {
            case RecurrOccurencyEnum.Recur_Daily:
                // In weekday mode EveryDays is sent as null, so only IsEveryWeekDay carries
                // meaning. A null or false flag is sent as false with EveryDays = _recurDays.
                obj.RecurrecyDaily = new RecurrecyDaily()
                {
                    EveryDays = _editCamp._recurDailyIsEveryWeekDay == true ? null : _editCamp._recurDays,
                    IsEveryWeekDay = _editCamp._recurDailyIsEveryWeekDay == true ? true : false
                };
                break;

            case RecurrOccurencyEnum.Recur_Weekly:
                obj.RecurrecyWeekly = new RecurrecyWeekly()
                {
                    EveryWeeks = _editCamp._recurWeeks,
                    DaysOfWeek = _editCamp._recurWeeklyDayCheckbox.Where(x => x.IsChecked == true).Select(x => x.Day).ToArray(),
                };
                break;

            case RecurrOccurencyEnum.Recur_Monthly:
                // Specific-day mode sends Specific_Day and Specific_Month with a null Calc_Day.
                // Otherwise the specific values are null and Calc_Day is built from the dropdown
                // keys.
                obj.RecurrecyMonthly = new RecurrecyMonthly()
                {
                    IsSpecificDayOfMonth = _editCamp._recurMonthlyIsSpecificDayOfMonth == true ? true : false,
                    Specific_Day = _editCamp._recurMonthlyIsSpecificDayOfMonth == true ? _editCamp._recurDaysMonthly : null,
                    Specific_Month = _editCamp._recurMonthlyIsSpecificDayOfMonth == true ? _editCamp._recurMonths : null,
                    Calc_Day = _editCamp._recurMonthlyIsSpecificDayOfMonth == true ? null :
                    new Recurrency_DaysMonthly()
                    {
                        OrdinalNumber = _editCamp._ordinalNumberMonthKVP.Key,
                        Calc_DayOfWeek = _editCamp._dayOfWeekMonthKVP.Key,
                        Calc_NumberOfMonths = _editCamp._recurMonthsSpecific,
                    },
                };
                break;

            case RecurrOccurencyEnum.Recur_Yearly:
                // EveryYears is sent in both modes. The specific fields and Calc_Day are mutually
                // exclusive on _recurYearlyIsSpecificDayOfYear, with a null flag treated as false.
                obj.RecurrecyYearly = new RecurrecyYearly()
                {
                    EveryYears = _editCamp._recurYears,
                    IsSpecificDayOfYear = _editCamp._recurYearlyIsSpecificDayOfYear == true ? true : false,
                    Specific_Day = _editCamp._recurYearlyIsSpecificDayOfYear == true ? _editCamp._dayKVP.Key : null,
                    Specific_Month = _editCamp._recurYearlyIsSpecificDayOfYear == true ? _editCamp._monthKVP.Key : null,
                    Calc_Day = _editCamp._recurYearlyIsSpecificDayOfYear == true ? null :
                    new Recurrency_DaysYearly()
                    {
                        Month = _editCamp._monthKVPSpecific.Key,
                        OrdinalNumber = _editCamp._ordinalNumberYearKVP.Key,
                        Calc_DayOfWeek = _editCamp._dayOfWeekYearKVP.Key,
                    },
                };
                break;
        }

        return obj;
    }
    #endregion

    #region "Events"
    /// <summary>
    /// CAMPAIGN_COMM_METHOD_TYPE_EMAIL selects e-mail; any other value selects text, so the two flags are never both set
    /// here.
    /// </summary>
    private void SelectCommMethod(int type)
    {
        if (type == AppConsts.CAMPAIGN_COMM_METHOD_TYPE_EMAIL)
        {
            _editCamp.IsEmail = true;
            _editCamp.IsText = false;
        }
        else
        {
            _editCamp.IsText = true;
            _editCamp.IsEmail = false;
        }
    }

    /// <summary>
    /// CAMPAIGN_COUPON_CONFIG_SINGLE selects single-use coupons; any other value selects a coupon code.
    /// </summary>
    private void SelectCouponMethod(int type)
    {
        if (type == AppConsts.CAMPAIGN_COUPON_CONFIG_SINGLE)
        {
            _editCamp.IsSingleUseCoupon = true;
            _editCamp.IsCouponCode = false;
        }
        else
        {
            _editCamp.IsCouponCode = true;
            _editCamp.IsSingleUseCoupon = false;
        }

        // Re-runs validation of EmailTemplate after the coupon flags change, so any rule on that
        // property sees the new choice. StateHasChanged then re-renders the form.
        if (_editContext != null) ValidatorHelper.ValidateSingleProperty(_editContext, _editCamp, camp => camp.EmailTemplate);

        this.StateHasChanged();
    }

    /// <summary>
    /// Maps the order-window choice to a day count; OneMonth is a fixed 30 days. Custom returns the
    /// user's DayCount, and any other choice returns null.
    /// </summary>
    private short? GetOrderInLastDay()
    {
        switch (_editCamp.OrderedInId)
        {
            case CampaignOrderCount.OneWeek:
                return 7;

            case CampaignOrderCount.TwoWeeks:
                return 14;

            case CampaignOrderCount.OneMonth:
                return 30;

            case CampaignOrderCount.Custom:
                return _editCamp.DayCount;

            default:
                return null;
        }
    }

    /// <summary>
    /// Builds the segment label shown to the user. A null IsOrderedIn means no order filter. For
    /// example, TwoWeeks with IsOrderedIn false gives "Not Ordered In 14 days". Custom with
    /// DayCount 1 and IsOrderedIn true gives "Ordered in 1 day " with a trailing space. A null day
    /// count prints 0 with "day", since null &gt; 1 is false.
    /// </summary>
    private string GetCustomerSegment()
    {
        if (_editCamp != null)
        {
            short? dayCount = GetOrderInLastDay();
            if (_editCamp.IsOrderedIn == null)
            {
                return "All customers";
            }
            else if (_editCamp.IsOrderedIn == false)
            {
                return $"Not Ordered In {dayCount.GetValueOrDefault()} {(dayCount > 1 ? "days" : "day")}";
            }
            else
            {
                return $"Ordered in {dayCount.GetValueOrDefault()} {(dayCount > 1 ? "days" : "day")} ";
            }
        }
        return "";
    }

    /// <summary>
    /// Replaces _dayDict with entries generated from the month key, so the yearly day dropdown
    /// matches the chosen month.
    /// </summary>
    private void GetDaysOfMonth(KeyValuePair<int, string> obj)
    {
        _dayDict = NumberList.GenerateNumberDictionary(obj.Key);
    }

    /// <summary>
    /// Only exactly one flag selects a single channel. Both set or both cleared return EmailSMS.
    /// </summary>
    private CampaignCommMethod GetCommunicationMethod()
    {
        if (_editCamp.IsEmail && !_editCamp.IsText)
        {
            return CampaignCommMethod.Email;
        }
        else if (!_editCamp.IsEmail && _editCamp.IsText)
        {
            return CampaignCommMethod.SMS;
        }
        else
        {
            return CampaignCommMethod.EmailSMS;
        }
    }

    private void OnCustomDisabledDateStart(CalendarCustomDisabledDateEventArgs args)
    {
        // The cutoff is this moment yesterday. At 10:00, yesterday's midnight date is disabled
        // while today's midnight date stays selectable.
        args.IsDisabled = args.Date < DateTime.Now.AddDays(-1);
    }

    /// <summary>
    /// End dates earlier than the recurring start date are disabled, and the start date itself
    /// remains allowed. Without a start date the same yesterday cutoff as the start picker applies.
    /// </summary>
    private void OnCustomDisabledDateRecEnd(CalendarCustomDisabledDateEventArgs args)
    {
        if (_editCamp != null && (_editCamp.RecObj != null && _editCamp.RecObj.StartDate != null))
        {
            args.IsDisabled = args.Date < _editCamp.RecObj.StartDate;
        }
        else args.IsDisabled = args.Date < DateTime.Now.AddDays(-1);
    }

    private async Task RefreshSelectedHierAsync(StoreHierarchyDTO hier, bool isInit)
    {
        if (hier == null) return;
        // Yields so the caller resumes and the component can render before the store map is
        // rebuilt.
        await Task.Yield();
        if (!isInit)
        {
            // Outside initialisation a hierarchy change discards the previous tree selection,
            // since it belonged to the old hierarchy.
            _editCamp.TreeDataItems = new List<TreeDataItem>();
        }

        _allStores = new Dictionary<string, StoreDTO>();
        foreach (StoreHierarchyFolderDTO hierarchyFolder in hier.HierarchyFolders)
        {
            foreach (StoreDTO store in hierarchyFolder.Stores)
            {
                // A store appearing in several folders is kept once, by its StoreKey, and the
                // first folder seen wins.
                if (!_allStores.ContainsKey(store.StoreKey))
                {
                    _allStores[store.StoreKey] = store;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the day-of-week and ordinal lookups with each enum value's description text. The
    /// weekly checkbox list is appended to rather than replaced, so each call adds seven more
    /// unchecked entries.
    /// </summary>
    private void CreateDict()
    {
        dayOfWeeks = new Dictionary<DayOfWeek, string>();
        ordinalNumbers = new Dictionary<OrdinalNumber, string>();
        foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
        {
            dayOfWeeks.TryAdd(day, day.GetDescription());
            _editCamp._recurWeeklyDayCheckbox.Add(new DayWeekCheckBox() { IsChecked = false, Day = day });
        }

        foreach (OrdinalNumber num in Enum.GetValues(typeof(OrdinalNumber)))
        {
            ordinalNumbers.TryAdd(num, num.GetDescription());
        }
    }

    /// <summary>
    /// Sets the checkbox on the list's own entry and then re-validates _recurWeeks, the property
    /// whose validation the weekly day choice is checked through.
    /// </summary>
    private void FireValidatorWeeklyCheckbox(bool val, DayWeekCheckBox target)
    {
        target.IsChecked = val;
        if (_editContext != null) ValidatorHelper.ValidateSingleProperty(_editContext, _editCamp, camp => camp._recurWeeks);
    }

    /// <summary>
    /// The date is stored only when an edit context exists. Both ends are then validated, so a rule
    /// comparing start and end refreshes its message on both fields.
    /// </summary>
    private void FireValidatorOrderInRange(bool isStartDate, DateTime? date)
    {
        if (_editContext != null)
        {
            if (isStartDate)
                _editCamp.OrderInStartDate = date;
            else _editCamp.OrderInEndDate = date;
            ValidatorHelper.ValidateSingleProperty(_editContext, _editCamp, camp => camp.OrderInStartDate);
            ValidatorHelper.ValidateSingleProperty(_editContext, _editCamp, camp => camp.OrderInEndDate);
        }
    }
    #endregion
}
