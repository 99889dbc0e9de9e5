/*
 * Loads a brand's coupon pushes and global coupon data, lets the user pick a coupon and edit its
 * codes per channel, and sends deactivation pushes. Picking a coupon fetches its codes, channels
 * and store summaries. These become a per-channel code list, with an untouched original and an
 * editable deep copy, plus a flat list of active codes that the main-table search filters. A
 * context menu on a push row creates a fresh _pushCoupon, the state that most other methods read
 * or reset. It then either starts grid editing of that row or opens the deactivate dialog, whose
 * result goes out through ExecuteAction. ChangeActivationStatus rebuilds _pushCoupon's push data
 * whenever the user picks a different status.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Shared;
using App_ConsoleDx.Shared;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.DataPush;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Lib_Common.Shared.Exceptions;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using Newtonsoft.Json;

namespace App_ConsoleDx.Features.MenuManagement.Coupons {
    [Authorize]
    public partial class CouponManagement : LocalizedComponent {
        
        #region Properties

        [Inject] private IJSRuntime? jsRuntime { get; set; }
        [Inject] private IStringLocalizer<Resource> _localizer { get; set; }
        [Inject] private ApiExceptionHandler apiExHandler { get; set; }

        [Inject] private ICouponRepo _couponRepo { get; set; } = null!;
        [Inject] private IGeoRepo _geoRepo { get; set; } = null!;
        [Inject] private IStoreHierarchyRepo _hierRepo { get; set; } = null!;
        /// <summary>
        /// Replaced with a new instance on every context-menu open, so the methods that read it
        /// assume a row's menu has been opened first.
        /// </summary>
        private PushCoupon _pushCoupon = null!;
        private PushScheduler PushSchedulerRef { get; set; } = null!;
        private ValidationPopup _validationPopupRef = null!;
        private DxGrid _grid = null!;
        private DxContextMenu _contextMenu = null!;
        private DeactivateCoupon _deactivateRef = null!;
        private bool _validPopupOpen;
        /// <summary>
        /// When true, edit data is requested without a push id and ConcatCouponsAndChannels skips
        /// overlaying the push's saved code settings; DeactivateAsync sets it to true.
        /// </summary>
        private bool _isNewEntity;

        [Parameter]
        public List<Models.Coupon> _coupons { get; set; } = new();
        private List<CouponDTO> _couponDtos = new List<CouponDTO>();

        //Main Context Menu Items
        private List<DxContextMenuItem> _contextMenuItems { get; set; } = new();

        /// <summary>
        /// Rows of the push grid; the context-menu handlers look rows up here by PushId.
        /// </summary>
        private ObservableCollection<Models.CouponPushFE> _couponPushes { get; set; } = new ObservableCollection<CouponPushFE>();

        #region Coupon Info Form

        /// <summary>
        /// Used by OnTreeClick to revalidate just the SelectedStores property.
        /// </summary>
        private EditContext? _editContext;

        //Dictionary of all StoreNumbers with the Enity
        private Dictionary<string, StoreDTO> _allStores = new();

        //List of all Timezones in the system
        private List<Timezone> _timezones = new();

        private List<EnumDescriptionItem<BTValidDays>> _enumList { get; set; } = new();

        //User can select multiple stores or all- Store(s) Dropdown
        private List<CouponStore> _couponStores { get; set; } = new();
        //Store(s) CouponStore List name
        private string _CouponStoreListName = string.Empty;
        //Coupon Store div show\hide
        private string _couponSelCss = "hide";
        private bool _isCustomValidPopupOpen { get; set; }//validation popup
        private string _customValidStr { get; set; }//validation popup message

        private List<OrderTypeDTO> _orderTypes { get; set; } = new();
        private List<OrderSubTypeDTO> _orderSubTypes { get; set; } = new();
        //Coupon Code use
        private SetCouponCodes _setCouponCodesRef;
        private bool _setCoupCodePop { get; set; }
        /// <summary>
        /// Unfiltered source for the main code table; GetSearchedCode filters it into
        /// _couponCodesMain.
        /// </summary>
        private List<CouponCode> _couponCodesOriginal { get; set; } = new List<CouponCode>();
        private ObservableCollection<CouponCode> _couponCodesMain { get; set; } = new ObservableCollection<CouponCode>();
        private string _searchTxtMainTbl { get; set; } = string.Empty;

        //Activation Status
        private string _actStatCss { get; set; } = "hide";

        //channel
        private List<CouponChannel> _couponChannelsLists = new(); //Add channel + coupons
        /// <summary>
        /// The working list is a JSON deep copy of this one, so edits to the working list leave the
        /// loaded state intact.
        /// </summary>
        private List<CouponChannel> _couponChannelsListsOriginal = new(); //Only channel coupons returned from backend
        #endregion

        // Default activation dates
        private DateTime _posStartDate;
        private DateTime _posEndDate;
        #endregion

        /// <summary>
        /// Keeps the progress flag set during loading; an ApiException goes to the shared handler,
        /// other exceptions propagate, and the finally block clears the flag either way.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            try
            {
                AppState.InProgress = true;
                var brandId = AppState.User.Brand.BrandId;
                // Each push DTO is converted with the current culture before being wrapped for the
                // grid.
                _couponPushes = new((await _couponRepo.GetCouponPushesAsync(brandId)).Select(x => ConsoleModelConvertor.CouponPushFromDTO(x, AppState.Culture)));
                var data = await _couponRepo.GetCouponGlobalDataAsync(brandId);
                _couponDtos = data.Coupons;
                _coupons = data.Coupons.Select(x => ConsoleModelConvertor.CouponFromDTO(x, AppState.Culture)).ToList();
                _orderTypes = data.OrderTypes;
                _orderSubTypes = data.OrderSubTypes;
                // Keyed by StoreKey; a duplicate key in the returned stores makes ToDictionary
                // throw.
                _allStores = data.Stores.ToDictionary(x => x.StoreKey);
                // A null hierarchy result becomes an empty list so later reads need no null check.
                _hiers = await _hierRepo.GetStoreHierarchiesAsync() ?? new();
            }
            catch (ApiException aex)
            {
                apiExHandler.HandleApiException(aex);
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        /// <summary>
        /// Selects the coupon and loads its codes per channel; its validity bounds the activation dates.
        /// </summary>
        private async Task GetCouponEditDataAsync(Coupon coupon)
        {
            // Prefers the already loaded coupon with the same id and falls back to the passed
            // instance if none is found.
            _pushCoupon.SelectedCoupon = _coupons.FirstOrDefault(x => x.CouponId == coupon.CouponId) ?? coupon;
            _posStartDate = coupon.StartDate;
            _posEndDate = coupon.EndDate;
            // A null push id is sent for a new entity, so only existing pushes get their
            // push-specific data.
            var data = await _couponRepo.GetCouponEditDataAsync(AppState.User.Brand.BrandId, coupon.CouponId, _isNewEntity ? null : _pushCoupon.PushId);
            _couponChannelsListsOriginal = ConcatCouponsAndChannels(data.Codes, data.Channels, data.Summaries);
            // The editable list is cloned from the original so that status changes can later
            // rebuild it from the loaded state.
            _couponChannelsLists = DeepCopy.CloneJson(_couponChannelsListsOriginal);
            // Built from the working copy, so the main table holds the same CouponCode objects the
            // user edits per channel.
            _couponCodesOriginal = GetActiveCodes(_couponChannelsLists);
            // Refreshes the filtered main table from the new active codes.
            OnSearchCodeInput();
        }

        private async Task SelectCouponAsync(Coupon coupon)
        {
            // A null selection is ignored and the coupon panel stays as it was.
            if (coupon == null) return;
            try
            {
                AppState.InProgress = true;
                await GetCouponEditDataAsync(coupon);
                // The coupon section is shown only after its edit data loaded without error.
                _couponSelCss = "show";
            }
            catch (ApiException aex)
            {
                apiExHandler.HandleApiException(aex);
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        private void BuildCouponHeaderItemContent(RenderTreeBuilder builder) => BuildSelectCodesItem(builder);

        /// <summary>
        /// The menu item Names set here are the values CtxtMIClick switches on.
        /// </summary>
        private async Task ShowContextMenu(MouseEventArgs e, int pushId)
        {
            // A fresh PushCoupon holding only the row's push id, so nothing left from a previous
            // row carries over.
            _pushCoupon = new PushCoupon(this) { PushId = pushId };
            _contextMenuItems = new()
            {
                new() { Name = "Edit", Text = "Edit" },
                new() { Name = "Deactivate", Text = "Deactivate Coupon" },
                new() { Name = "Remove", Text = "Deactivate & Remove Coupon" }
            };
            await _contextMenu.ShowAsync(e);
        }

        private async Task CtxtMIClick(ContextMenuItemClickEventArgs args)
        {
            // Edit opens the grid editor for the matching row; any other item opens the deactivate
            // dialog, passing true only for Remove.
            if (args.ItemInfo.Name == "Edit")
                await _grid.StartEditDataItemAsync(_couponPushes.First(x => x.PushId == _pushCoupon.PushId));
            else
                await _deactivateRef.OpenDlg(args.ItemInfo.Name == "Remove");
        }

        /// <summary>
        /// Pushes the deactivation of the menu row's coupon to the stores picked in the dialog.
        /// </summary>
        private async Task DeactivateAsync(DeactivateCoupon.DeactivateCouponObj obj)
        {
            // First throws if no grid row has the current push id.
            var row = _couponPushes.First(x => x.PushId == _pushCoupon.PushId);
            // A separate PushCoupon supplies the dialog's hierarchy and stores for the DTO; a null
            // store selection becomes an empty list.
            var push = CreatePushTypedDto(new PushCoupon(this) { SelectedHier = obj.Hier, SelectedStores = obj.SelectedStores ?? new() });
            // Only the coupon identity and status are pushed: Remove sends DeactivateOptions,
            // plain deactivation sends No, and back-office visibility is None.
            push.Data = new CouponPushMeta
            {
                Object = new CouponPushInfo
                {
                    Coupon = row.Data.Object.Coupon,
                    CouponId = row.Data.Object.CouponId,
                    ActivationStatus = obj.IsRemoved ? BoolAttribAction.DeactivateOptions : BoolAttribAction.No,
                    BackOfficeVisibility = BoolAttribAction.None
                }
            };
            try
            {
                AppState.InProgress = true;
                // Set before the push and not reset afterwards, so later edit-data loads in this
                // component treat the entity as new.
                _isNewEntity = true;
                await ExecuteAction(PushAction.Push, push);
            }
            catch (ApiException aex)
            {
                apiExHandler.HandleApiException(aex);
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        /// <summary>
        /// Finish the updated options to push job
        /// </summary>
        /// <param name="key"></param>
        /// <param name="newValue"></param>
        /// <param name="type"></param>
        private void UpdateTimeSensitiveOptions(DayOfWeekObj key, long? newValue, int type)
        {
            // Keys absent from the dictionary and type values other than 1 or 2 leave the options
            // unchanged.
            if (_pushCoupon.TimeSensitiveOptions.ContainsKey(key)) {
                switch (type) {
                    case 1:// Start Time changed
                        _pushCoupon.TimeSensitiveOptions[key].StartMinute = newValue;
                        break;
                    case 2:// End Time changed
                        _pushCoupon.TimeSensitiveOptions[key].EndMinute = newValue;
                        break;
                }
            }
        }

        /// <summary>
        /// Check if necessary the BackOffice Selector Button change the color or not
        /// </summary>
        /// <param name="id">BackOffice Selector Button I.D </param>
        /// <returns></returns>
        private string ActiveButtonColorBO(int id)
        {
            // Button ids map as 0 to YesDefault, 1 to YesSet and 2 to No; any other visibility
            // highlights no button.
            switch (_pushCoupon.Data.Object.BackOfficeVisibility) {
                case BoolAttribAction.YesDefault:
                    return (id == 0) ? "btn-Active" : string.Empty;
                case BoolAttribAction.No:
                    return (id == 2) ? "btn-Active" : string.Empty;
                case BoolAttribAction.YesSet:
                    return (id == 1) ? "btn-Active" : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Check if necessary the Status Selector Button change the color or not
        /// </summary>
        /// <param name="id">Status Button I.D </param>
        /// <returns></returns>
        private string ActiveButtonColorStatus(int id)
        {
            // Uses the same id mapping as the back-office buttons, plus id 3 for
            // DeactivateOptions.
            switch (_pushCoupon.Data.Object.ActivationStatus) {
                case BoolAttribAction.YesDefault:
                    return (id == 0) ? "btn-Active" : string.Empty;
                case BoolAttribAction.No:
                    return (id == 2) ? "btn-Active" : string.Empty;
                case BoolAttribAction.YesSet:
                    return (id == 1) ? "btn-Active" : string.Empty;
                case BoolAttribAction.DeactivateOptions:
                    return (id == 3) ? "btn-Active" : string.Empty;
            }
            return string.Empty;
        }

        /// <summary>
        /// Change the Activation status for consumer web
        /// </summary>
        /// <param name="val">New Value</param>
        private void ChangeActivationStatus(int val)
        {
            // Choosing the status already set does nothing, so the form is not reset.
            if (val == (int)_pushCoupon.Data.Object.ActivationStatus) {
                return;
            }
            _actStatCss = "hide";
            // Saved because the next line replaces the whole push data object, and back-office
            // visibility must survive the reset.
            var savedBackOfficeVisibility = _pushCoupon.Data.Object.BackOfficeVisibility;
            // Every other push info field returns to its default for the new status.
            _pushCoupon.Data = new CouponPushMeta();
            _pushCoupon.Data.Object = new CouponPushInfo();
            // Create the first dictionary, storing keys and times that a store is available for redemption
            _pushCoupon.TimeSensitiveOptions = new Dictionary<DayOfWeekObj, TimeSpanObj>();
            // Days are inserted Monday first: i=0 gives 1 (Monday), i=5 gives 6 (Saturday), and
            // i=6 gives 7 % 7 = 0 (Sunday).
            for (int i = 0; i < 7; i++)
            {
                // Ensure proper casting so 1 == Monday, 6 == Saturday and 0 == Sunday.
                DayOfWeek dayOfWeek = (DayOfWeek)((1 + i) % 7);

                var item = new DayOfWeekObj { Day = dayOfWeek, IsChecked = false };
                _pushCoupon.TimeSensitiveOptions.Add(item, new TimeSpanObj());
            }
            _pushCoupon.OrderTypes.ForEach(x => x.IsChecked = false);
            _pushCoupon.ActivateEndDate = default;
            _pushCoupon.ActivateStartDate = default;
            _pushCoupon.IsSelectAll = false;
            _pushCoupon.SelectedBtDay = BTValidDays.btNone;
            _pushCoupon.IsScheduled = false;
            _pushCoupon.ScheduledDate = null;
            _pushCoupon.Data.Object.BackOfficeVisibility = savedBackOfficeVisibility;
            // Activation dates return to the selected coupon's validity range saved in
            // GetCouponEditDataAsync.
            _pushCoupon.ActivateStartDate = _posStartDate;
            _pushCoupon.ActivateEndDate = _posEndDate;
            _actStatCss = "show";
            _pushCoupon.Data.Object.ActivationStatus = (BoolAttribAction)val;

            // Clears the main table source; OnSearchCodeInput below then empties the displayed
            // list too.
            _couponCodesOriginal = new List<CouponCode>();
            _searchTxtMainTbl = string.Empty;
            OnSearchCodeInput();
            // For values 0 and 3 the original per-channel codes are rewritten as inactive, with
            // cost, quantity and dates cleared, and then cloned into the working list; for other
            // values the channel lists keep their current state.
            if (val == 0 || val == 3)
            {
                //Return the Channel Original Codes let user Choose
                foreach (var x in _couponChannelsListsOriginal)
                {
                    // Only the code id, code string and store lists carry over into the new
                    // CouponCode objects.
                    x.CouponCodes = x.CouponCodes.Select(code => new CouponCode 
                    { 
                        CodeStatus = BoolAttribAction.No,
                        Cost = null,
                        Quantity = null,
                        StartDate = null,
                        EndDate = null,
                        CouponCodeId = code.CouponCodeId,
                        CouponCodeStr = code.CouponCodeStr,
                        ActiveStores = code.ActiveStores,
                        ExpiredStores = code.ExpiredStores
                    }).ToList();
                }
                _couponChannelsLists = DeepCopy.CloneJson(_couponChannelsListsOriginal);
                }

        }

        private void SelectAllOT(bool val)
        {
            // Sets the select-all flag and every order type's checked state together so they stay
            // in step.
            _pushCoupon.IsSelectAll = val;
            _pushCoupon.OrderTypes.ForEach(x => x.IsChecked = val);
        }

        private void NationalOfferisChecked(bool val)
        {
            // Marking the offer as required also clears IsDoNotOverwrite; clearing it leaves
            // IsDoNotOverwrite unchanged.
            _pushCoupon.Data.Object.IsRequired = val;
            if (val)
            {
                _pushCoupon.Data.Object.IsDoNotOverwrite = false;
            }
            StateHasChanged();
        }

        private void OnTreeClick(List<TreeDataItem> list)
        {
            // A store tree change recalculates the scheduler offset and then revalidates only the
            // selected stores.
            PushSchedulerRef.ChangeOffset(_pushCoupon.IsScheduled, true);
            ValidatorHelper.ValidateSingleProperty(_editContext, _pushCoupon, push => push.SelectedStores);
        }

        private void OpenSetCouponCode()
        {
            // Blocks opening only when the code dialog exists, it reports NoCodes, and the status
            // is neither DeactivateOptions nor No; null push data counts as neither, so it also
            // blocks.
            if (_setCouponCodesRef != null 
                && _setCouponCodesRef.CheckStatus(_couponChannelsLists) == SetCouponCodes.ErrorType.NoCodes 
                && !(_pushCoupon.Data?.Object?.ActivationStatus == BoolAttribAction.DeactivateOptions 
                || _pushCoupon.Data?.Object?.ActivationStatus == BoolAttribAction.No))
            {
                // Shows the localized message in the custom validation popup in place of the code
                // dialog.
                _customValidStr = $"{_localizer["ValidatorMsg_CouponMgmCodesReq"]}";
                _isCustomValidPopupOpen = true;
                return;
            }
            // The search text is cleared before the code dialog opens.
            _searchTxtMainTbl = string.Empty;
            _setCoupCodePop = true;
        }


        //concat all coupon codes to each channel and then add the native channel (null)
        private List<CouponChannel> ConcatCouponsAndChannels(IEnumerable<CouponCodeDTO> codes, IEnumerable<ChannelDTO> channels, IEnumerable<CouponCodeChannelSummaryDTO> summaryCodes)
        {
            // The result starts with a native channel that has a null id and an empty prefix,
            // followed by one entry per channel in the given order.
            var couponChannels = new List<CouponChannel>();
            //Add native channel
            CouponChannel couponChannel = new()
            {
                ChannelId = null,
                ChannelName = string.Empty,
                ChannelPrefix = string.Empty,
                CouponCodes = codes.Select(x => new CouponCode { CouponCodeStr = x.Code, CouponCodeId = x.CouponCodeId, CodeStatus = BoolAttribAction.No, ActiveStores = summaryCodes.FirstOrDefault(z => z.CouponCodeId == x.CouponCodeId && z.ChannelId == null)?.ActiveStores ?? new(), ExpiredStores = summaryCodes.FirstOrDefault(z => z.CouponCodeId == x.CouponCodeId && z.ChannelId == null)?.ExpiredStores ?? new() }).ToList()
            };
            couponChannels.Add(couponChannel);

            foreach (var channel in channels)
            {
                couponChannel = new()
                {
                    ChannelId = channel.ChannelId,
                    ChannelName = channel.ChannelName,
                    ChannelPrefix = channel.PromoCodePrefix,
                    CouponCodes = codes.Select(x => new CouponCode { CouponCodeStr = x.Code, CouponCodeId = x.CouponCodeId, CodeStatus = BoolAttribAction.No, ActiveStores = summaryCodes.FirstOrDefault(z => z.CouponCodeId == x.CouponCodeId && z.ChannelId == channel.ChannelId)?.ActiveStores ?? new(), ExpiredStores = summaryCodes.FirstOrDefault(z => z.CouponCodeId == x.CouponCodeId && z.ChannelId == channel.ChannelId)?.ExpiredStores ?? new() }).ToList()
                };
                couponChannels.Add(couponChannel);
            }

            // For an existing push, the push's saved code-channel settings are laid over the fresh
            // codes.
            if (!_isNewEntity)
            {
                //create dictionary from channelCodes, which makes it way faster O(1) instead of O(n)
                var codesDictionary = _pushCoupon.Data?.Object?.CouponInfoCodeChannels?.ToDictionary(c => (channelId: c.ChannelId, codeId: c.CouponCodeId));

                foreach (var channel in couponChannels)
                {
                    foreach (var code in channel.CouponCodes)
                    {
                        if (codesDictionary != null && codesDictionary.Any() && codesDictionary.ContainsKey((channelId: channel.ChannelId, codeId: code.CouponCodeId)) && codesDictionary.TryGetValue((channelId: channel.ChannelId, codeId: code.CouponCodeId), out var couponInfo))
                        {
                            // An Activate action marks the code YesDefault and any other action
                            // marks it YesSet; dates, cost and quantity come from the saved entry.
                            code.CodeStatus = couponInfo.Action == CouponCodeActivateAction.Activate ? BoolAttribAction.YesDefault : BoolAttribAction.YesSet;
                            code.StartDate = couponInfo.StartDate;
                            code.EndDate = couponInfo.EndDate;
                            code.Cost = couponInfo.Cost;
                            code.Quantity = couponInfo.Quantity;
                        }
                    }
                }
            } 
            return couponChannels;
        }

        #region Main Table Coupon Code
        /// <summary>
        /// Only YesDefault codes count as active; the result lists them channel by channel in list
        /// order.
        /// </summary>
        private List<CouponCode> GetActiveCodes(List<CouponChannel> couponChannels)
        {
            List<CouponCode> actives = new List<CouponCode>();

            //Return the active coupon codes to main table
            foreach (var couponChannel in couponChannels)
            {
                var activeCodes = couponChannel.CouponCodes.Where(x => x.CodeStatus == BoolAttribAction.YesDefault);
                foreach (var code in activeCodes)
                {
                    // The channel prefix is written onto the shared code object, so the working
                    // channel list sees it as well.
                    code.CouponCodePrefix = couponChannel.ChannelPrefix; 
                }
                actives.AddRange(activeCodes);
            }
            return actives;
        }

        private ObservableCollection<CouponCode> GetSearchedCode()
        {
            // Only spaces are trimmed, and an empty or whitespace term returns a copy of every
            // active code.
            string searchTerm = _searchTxtMainTbl.Trim(' ');
            if (string.IsNullOrWhiteSpace(searchTerm))
            {
                return new ObservableCollection<CouponCode>(_couponCodesOriginal);
            }
            else
            {
                searchTerm = searchTerm.ToLower();
                //Search for:  coupon codes, start\end date, cost and quantity
                return new ObservableCollection<CouponCode>(_couponCodesOriginal.Where(x => ((x.CouponCodePrefix + x.CouponCodeStr).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0) ||
                                                                                   ((x.StartDate.HasValue ? x.StartDate.Value.ToString("d") : string.Empty).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0) ||
                                                                                   ((x.EndDate.HasValue ? x.EndDate.Value.ToString("d") : string.Empty).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0) ||
                                                                                   ((x.Cost.HasValue ? x.Cost.Value.ToString("c") : string.Empty).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0) ||
                                                                                   ((x.Quantity.HasValue ? x.Quantity.Value.ToString() : string.Empty).IndexOf(searchTerm, StringComparison.OrdinalIgnoreCase) >= 0)).ToList());
            }
        }

        private void OnSearchCodeInput()
        {
            // Assigns a new collection instance, so the table rebinds to the filtered result.
            _couponCodesMain = GetSearchedCode();
        }
        #endregion
    }
}
