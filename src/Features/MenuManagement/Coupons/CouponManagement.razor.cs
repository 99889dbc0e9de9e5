using App_ConsoleDx.Components.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using DevExpress.Blazor;
using App_ConsoleDx.Models;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using Lib_Common.Shared.DataPush;
using App_ConsoleDx.Repos.Shared;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Extensions;
using System.Web;
using Microsoft.AspNetCore.Components.Web;

namespace App_ConsoleDx.Features.MenuManagement.Coupons
{
    public partial class CouponManagement : LocalizedComponent
    {
        private List<StoreHierarchyDTO> _hiers = null!;

        private async Task Grid_CustomizeEditModel(GridCustomizeEditModelEventArgs e)
        {
            try
            {
                AppState.InProgress = true;
                // Timezones are fetched once and reused on later edits.
                if (_timezones == null || !_timezones.Any())
                {
                    _timezones = await _geoRepo.GetTimezonesAsync();
                }
                // Rebuilt on each edit so descriptions follow the current enum values.
                _enumList = Enum.GetValues(typeof(BTValidDays)).Cast<BTValidDays>().Select(value => new EnumDescriptionItem<BTValidDays>
                {
                    Value = value,
                    Description = value.GetDescription()
                }).ToList();
                _isNewEntity = e.IsNew;
                if (_isNewEntity)
                {
                    _pushCoupon = new PushCoupon(this);
                    _pushCoupon.Data = new CouponPushMeta();
                    _pushCoupon.Data.Object = new CouponPushInfo();
                    _pushCoupon.Data.Object.Coupon = new CouponDTO();
                    _pushCoupon.Data.Object.BackOfficeVisibility = BoolAttribAction.None;
                    _pushCoupon.Data.Object.ActivationStatus = BoolAttribAction.None;

                    // Every day starts unchecked with an empty time span, and the user opts days
                    // in.
                    _pushCoupon.TimeSensitiveOptions = new Dictionary<DayOfWeekObj, TimeSpanObj>();
                    for (int i = 0; i < 7; i++)
                    {
                        // Maps i = 0..6 onto Monday..Sunday, so the week is listed Monday first.
                        // For example, i = 0 gives (1 + 0) % 7 = 1, which is Monday, and i = 6
                        // gives 7 % 7 = 0, which is Sunday. The dictionary keeps this insertion
                        // order for display.
                        var day = (DayOfWeek)((1 + i) % 7);
                        var dayOfWeekItem = new DayOfWeekObj { Day = day, IsChecked = false };
                        _pushCoupon.TimeSensitiveOptions.Add(dayOfWeekItem, new TimeSpanObj());
                    }
                    _pushCoupon.OrderTypes = new List<OrderTypeListObj>();
                    // One entry per order type and subtype combination. For example, 2 types and 3
                    // subtypes give 6 checkboxes.
                    foreach (OrderTypeDTO ot in _orderTypes)
                    {
                        foreach (OrderSubTypeDTO ost in _orderSubTypes)
                        {
                            _pushCoupon.OrderTypes.Add(new OrderTypeListObj
                            {
                                OrderTypeId = ot.OrderTypeId,
                                OrderTypeSubId = ost.OrderTypeSubId,
                                LocalizedText = ot.Names.Localize(AppState.Culture) + " (" 
                                    + ost.Names.Localize(AppState.Culture) + ")",
                                IsChecked = false
                            });
                        }
                    }
                    _couponCodesOriginal = new List<CouponCode>();
                    _searchTxtMainTbl = string.Empty;
                    // Clears any earlier search so the code list starts unfiltered for a new push.
                    OnSearchCodeInput();
                }
                else
                {
                    // The push is reloaded from the server by the id of the row being edited. The
                    // model is then rebuilt from scratch, so unsaved grid state is not carried
                    // over.
                    var push = ConsoleModelConvertor.CouponPushFromDTO(
                        await _couponRepo.GetPushByIdAsync(AppState.User.Brand.BrandId, _pushCoupon!.PushId), AppState.Culture);
                    if (push != null)
                    {
                        // If the lookup returns null, the previous _pushCoupon is kept and reused
                        // below.
                        _pushCoupon = new PushCoupon(this)
                        {
                            ActivateEndDate = push.GetActEndDate,
                            ActivateStartDate = push.GetActStartDate,
                            BrandId = push.BrandId,
                            CreatedBy = push.CreatedBy,
                            CreatedByUserName = push.CreatedByUserName,
                            CreatedDate = push.CreatedDate,
                            Data = push.Data,
                            Description = push.Description,
                            DestinationHierarchyId = push.DestinationHierarchyId,
                            DestinationStoresList = push.DestinationStoresList,
                            ExecutedDate = push.ExecutedDate,
                            ExecutionError = push.ExecutionError,
                            IsScheduled = push.ScheduledDate != null,
                            ScheduledDate = push.ScheduledDate,
                            PushId = push.PushId,
                            PushType = push.PushType,
                            Status = push.Status
                        };
                    }

                    _pushCoupon.TimeSensitiveOptions = new Dictionary<DayOfWeekObj, TimeSpanObj>();
                    for (int i = 0; i < 7; i++)
                    {
                        // Same Monday-first ordering as for a new push, so saved schedules map
                        // onto the same seven keys.
                        var day = (DayOfWeek)((1 + i) % 7);
                        var dayOfWeekItem = new DayOfWeekObj { Day = day, IsChecked = false };
                        _pushCoupon.TimeSensitiveOptions.Add(dayOfWeekItem, new TimeSpanObj());
                    }
                    _pushCoupon.OrderTypes = new List<OrderTypeListObj>();
                    foreach (OrderTypeDTO ot in _orderTypes)
                    {
                        foreach (OrderSubTypeDTO ost in _orderSubTypes)
                        {
                            _pushCoupon.OrderTypes.Add(new OrderTypeListObj
                            {
                                OrderTypeId = ot.OrderTypeId,
                                OrderTypeSubId = ost.OrderTypeSubId,
                                LocalizedText = ot.Names.Localize(AppState.Culture) + " ("
                                    + ost.Names.Localize(AppState.Culture) + ")",
                                IsChecked = false
                            });
                        }
                    }

                    await GetCouponEditDataAsync(
                        ConsoleModelConvertor.CouponFromDTO(_pushCoupon.Data.Object.Coupon, AppState.Culture));

                    _pushCoupon.SelectedBtDay = (BTValidDays)_pushCoupon.Data.Object.BoxTopperValidDays;
                    if (_pushCoupon.Data.Object.IsTimeSensitive)
                    {
                        foreach (CouponSchedule schedule in _pushCoupon.Data.Object.CouponSchedules)
                        {
                            // WeekDayNo is written from (byte)DayOfWeek in GetCouponSchedules, so
                            // it is 0..6 and matches exactly one key. First throws if a stored
                            // value falls outside that range.
                            DayOfWeekObj currentDay = _pushCoupon.TimeSensitiveOptions.Keys.First(x => (byte)x.Day == schedule.WeekDayNo);
                            // Minutes are copied only when both are non-zero. Otherwise the day
                            // keeps a fresh TimeSpanObj, but its checked state is still restored
                            // below.
                            if (schedule.StartDayMinute != 0 && schedule.EndDayMinute != 0)
                            {
                                _pushCoupon.TimeSensitiveOptions[currentDay].StartMinute = schedule.StartDayMinute;
                                _pushCoupon.TimeSensitiveOptions[currentDay].EndMinute = schedule.EndDayMinute;
                            }
                            currentDay.IsChecked = schedule.IsActive;
                        }
                    }

                    // Hierarchy ids are strings here but an int on the push, hence the ToString
                    // comparison. If no hierarchy matches, no stores are preselected.
                    _pushCoupon.SelectedHier = _hiers.FirstOrDefault(x => 
                        x.StoreHierarchyId == _pushCoupon.DestinationHierarchyId.ToString());
                    var selectedStores = new List<TreeDataItem>();
                    if (_pushCoupon.SelectedHier != null && _pushCoupon.SelectedHier.HierarchyFolders != null)
                    {
                        foreach (StoreHierarchyFolderDTO folder in _pushCoupon.SelectedHier.HierarchyFolders)
                        {
                            if (folder.Stores != null)
                            {
                                foreach (StoreDTO store in folder.Stores)
                                {
                                    // Only stores listed on the push become tree selections. Each
                                    // keeps its folder as ParentId so the tree can place it.
                                    if (_pushCoupon.DestinationStoresList.Contains(store.StoreKey))
                                    {
                                        var treeDataItem = new TreeDataItem
                                        {
                                            Id = store.StoreKey,
                                            Name = store.Alias,
                                            ObjectType = ObjectType.Store,
                                            ParentId = folder.StoreHierarchyFolderId
                                        };
                                        selectedStores.Add(treeDataItem);
                                    }
                                }
                            }
                        }
                    }
                    _pushCoupon.SelectedStores = selectedStores;
                    // Tuple compares by value, so Contains matches any pair with the same type and
                    // subtype ids.
                    var allowedOrderTypesSubTypes = new HashSet<Tuple<int, int>>(
                        _pushCoupon.Data.Object.CouponPushOtsts
                        .Select(coupPushOt => new Tuple<int, int>((int)coupPushOt.OrderTypeId, (int)coupPushOt.OrderTypeSubId)));
                    foreach (var ot in _pushCoupon.OrderTypes)
                    {
                        ot.IsChecked = allowedOrderTypesSubTypes.Contains(new Tuple<int, int>(ot.OrderTypeId, ot.OrderTypeSubId));
                    }
                    // Editing always starts unscheduled. CreatePushTypedDto then sends a null
                    // ScheduledDate unless the user turns scheduling back on.
                    _pushCoupon.IsScheduled = false;
                }
                // The coupon panel is shown only once a coupon is selected.
                _couponSelCss = _pushCoupon.SelectedCoupon == null ? "hide" : "show";
                // The activation panel is visible only for Activate, in line with SetObjectFields
                // sending dates only in that case.
                _actStatCss = _pushCoupon.Data.Object.ActivationStatus == BoolAttribAction.Activate ? "show" : "none";
                e.EditModel = _pushCoupon;
            }
            catch (ApiException aex)
            {
                apiExHandler.HandleApiException(aex);
            }
            finally
            {
                // The progress flag is cleared even when a non-API exception escapes.
                AppState.InProgress = false;
            }
        }

        /// <summary>
        /// Builds the DTO from the edit model and sends it. The order and schedule lists are
        /// computed after the coupon fields are set.
        /// </summary>
        private async Task Grid_EditModelSavingAsync(GridEditModelSavingEventArgs e)
        {
            try
            {
                AppState.InProgress = true;
                PushCoupon modelEntity = (PushCoupon)e.EditModel;
                PushTypedDTO<CouponPushMeta, CouponPushInfo> savedEntity = CreatePushTypedDto(modelEntity);
                SetObjectFields(savedEntity, modelEntity);
                savedEntity.Data.Object.CouponPushOtsts = GetCouponPushOtsts(modelEntity);
                savedEntity.Data.Object.CouponSchedules = GetCouponSchedules(modelEntity);
                await ExecuteActionAsync(e, savedEntity);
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

        private PushTypedDTO<CouponPushMeta, CouponPushInfo> CreatePushTypedDto(PushCoupon modelEntity)
        {
            var result = new PushTypedDTO<CouponPushMeta, CouponPushInfo>
            {
                Data = modelEntity.Data,
                BrandId = Guid.Parse(AppState.User.Brand.BrandId),
                PushType = PushType.Coupon,
                CreatedByUserName = AppState.User.UserName
            };

            result.CreatedBy = AppState.User.Id ?? "";
            // Local client time is stamped as the creation date.
            result.CreatedDate = DateTime.Now;
            // A missing or non-numeric hierarchy id is sent as 0.
            result.DestinationHierarchyId = int.TryParse(modelEntity.SelectedHier?.StoreHierarchyId, out int hier) ? hier : 0;
            // Folder nodes in the tree selection are ignored. A store picked under more than one
            // node is sent once.
            result.DestinationStoresList = modelEntity.SelectedStores
                .Where(x => x.ObjectType == ObjectType.Store)
                .DistinctBy(x => x.Id)
                .Select(x => x.Id)
                .ToList();
            result.Status = modelEntity.Status;
            // The scheduled date is sent only while scheduling is on. ExecuteActionAsync reads
            // this null/non-null to choose between Push and Schedule.
            result.ScheduledDate = modelEntity.IsScheduled ? modelEntity.ScheduledDate : null;
            result.PushId = modelEntity.PushId;
            return result;
        }

        private void SetObjectFields(PushTypedDTO<CouponPushMeta, CouponPushInfo> savedEntity, PushCoupon modelEntity)
        {
            savedEntity.Data.Object.Coupon = ConsoleModelConvertor.CouponToDTO(modelEntity.SelectedCoupon);
            // SelectedCoupon must be set before saving; it is dereferenced without a check.
            savedEntity.Data.Object.CouponId = modelEntity.SelectedCoupon.CouponId;

            // Activation dates are sent only for Activate. Every other status clears them, so
            // stale dates never leave the form.
            if (modelEntity.Data.Object.ActivationStatus == BoolAttribAction.Activate)
            {
                savedEntity.Data.Object.StartDate = modelEntity.ActivateStartDate;
                savedEntity.Data.Object.EndDate = modelEntity.ActivateEndDate;
            }
            else
            {
                savedEntity.Data.Object.StartDate = null;
                savedEntity.Data.Object.EndDate = null;
            }

            // A hidden flag is kept only while its channel is offered. When in-store or online
            // offering is off, the related flags are forced to false.
            savedEntity.Data.Object.IsHidden = modelEntity.Data.Object.IsOfferedInStore
                ? savedEntity.Data.Object.IsHidden : false;
            savedEntity.Data.Object.IsHiddenOnline = modelEntity.Data.Object.IsOfferedOnline
                ? savedEntity.Data.Object.IsHiddenOnline : false;
            savedEntity.Data.Object.IsAppOnly = modelEntity.Data.Object.IsOfferedOnline
                ? savedEntity.Data.Object.IsAppOnly : false;
            savedEntity.Data.Object.IsOnlineProfileRequired = modelEntity.Data.Object.IsOfferedOnline
                ? savedEntity.Data.Object.IsOnlineProfileRequired : false;
            // 0 means no box-topper days. The selected enum value is stored only when IsBoxTopper
            // is set.
            savedEntity.Data.Object.BoxTopperValidDays = (short)(modelEntity.Data.Object.IsBoxTopper ? modelEntity.SelectedBtDay : 0);
            // Code channels are sent only when activation is Activate or None; any other status
            // sends an empty list. Codes marked ToDeactivate are left out. ToActivate codes become
            // Push and all others None.
            savedEntity.Data.Object.CouponInfoCodeChannels = 
                modelEntity.Data.Object.ActivationStatus == BoolAttribAction.Activate || 
                modelEntity.Data.Object.ActivationStatus == BoolAttribAction.None ? 
                _couponChannelsLists
                .SelectMany(x => x.CouponCodes.Where(z => z.CodeStatus != BoolAttribAction.ToDeactivate)
                    .Select(z => new CouponInfoCodeChannel
                    {
                        ChannelId = x.ChannelId,
                        Action = z.CodeStatus == BoolAttribAction.ToActivate ? 
                            CouponCodeActivateAction.Push : CouponCodeActivateAction.None,
                        CouponCodeId = z.CouponCodeId,
                        Cost = z.Cost,
                        EndDate = z.EndDate ?? _posEndDate,
                        StartDate = z.StartDate ?? _posStartDate,
                        Quantity = z.Quantity
                    }))
                .ToList() : new List<CouponInfoCodeChannel>();
        }

        private List<CouponPushOtSt> GetCouponPushOtsts(PushCoupon modelEntity)
        {
            return modelEntity.OrderTypes
                .Where(x1 => x1.IsChecked)
                .Select(item => new CouponPushOtSt
                {
                    OrderTypeId = (byte)item.OrderTypeId,
                    OrderTypeSubId = (byte)item.OrderTypeSubId
                })
                .ToList();
        }

        private List<CouponSchedule> GetCouponSchedules(PushCoupon modelEntity)
        {
            return modelEntity.TimeSensitiveOptions
                .Select(item => new CouponSchedule
                {
                    IsActive = item.Key.IsChecked,
                    WeekDayNo = ((byte)item.Key.Day),
                    StartDayMinute = (short)(item.Value.StartMinute ?? 0),
                    EndDayMinute = (short)(item.Value.EndMinute ?? 0)
                })
                .ToList();
        }

        private async Task ExecuteActionAsync(GridEditModelSavingEventArgs e, PushTypedDTO<CouponPushMeta, CouponPushInfo> savedEntity)
        {
            try
            {
                if (e.IsNew)
                {
                    // A new push with a date is scheduled and one without is sent now. An existing
                    // push is always updated, whatever its date.
                    var action = savedEntity.ScheduledDate.HasValue ? PushAction.Schedule : PushAction.Push;
                    await ExecuteAction(action, savedEntity);
                }
                else
                {
                    await ExecuteAction(PushAction.Update, savedEntity);
                }
            }
            catch (ApiException aex)
            {
                apiExHandler.HandleApiException(aex);
            }
        }

        private async Task ExecuteAction(PushAction action, PushTypedDTO<CouponPushMeta, CouponPushInfo> savedEntity)
        {
            PushTypedDTO<CouponPushMeta, CouponPushInfo>? result = await _couponRepo.ExecuteActionAsync(
                new PushActionPost<CouponPushMeta, CouponPushInfo> { Action = action, Push = savedEntity });
            if (result != null)
            {
                CouponPushFE convert = ConsoleModelConvertor.CouponPushFromDTO(result, AppState.Culture);
                // This uses the flag captured when editing began, which decides between appending
                // a row and replacing one.
                if (_isNewEntity)
                {
                    _couponPushes.Add(convert);
                }
                else
                {
                    // The returned push replaces the grid row with the same PushId, so the grid
                    // shows server-side values.
                    int elIdx = _couponPushes.ToList().FindIndex(x => x.PushId == convert.PushId);
                    _couponPushes[elIdx] = convert;
                }
            }
        }
    }
}
