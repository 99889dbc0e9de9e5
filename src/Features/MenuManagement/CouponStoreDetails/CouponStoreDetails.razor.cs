/*
 * Code-behind for a Blazor page that shows, for one selected coupon, the stores carrying it, their
 * price points and the channel codes under each, as a tree drawn by JavaScript. Store and coupon
 * lists load once at start. A popup then builds a fresh CouponSelector, fills its price points as
 * the user picks a coupon and an active or inactive filter, and on submit fetches codes and
 * channels and flattens them into parent-linked tree items. Those same items feed the CSV download
 * and the CSV e-mail attachment, so they must be built by a submit first.
 */
using App_ConsoleDx.Auth;
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Models.Reports;
using App_ConsoleDx.Shared.ResourceFiles;
using DevExpress.Blazor;
using Lib_Common.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Localization;
using Microsoft.JSInterop;
using System.ComponentModel.DataAnnotations;
using System.Text;

namespace App_ConsoleDx.Features.MenuManagement.CouponStoreDetails
{
    public partial class CouponStoreDetails : LocalizedComponent
    {

        [Inject] private IStringLocalizer<App_ConsoleDx.Shared.ResourceFiles.Resource> _localizer { get; set; } = null!;
        [Inject] private Repos.Shared.ApiExceptionHandler apiExHandler { get; set; } = null!;
        [Inject] private Repos.Abstract.IEmailSenderRepo _emailRepo { get; set; } = null!;
        [Inject] private Repos.Abstract.ICouponRepo _couponRepo { get; set; } = null!;   
        [Inject] private IJSRuntime jsRuntime { get; set; } = null!;
                                                                         

        private string _searchText = string.Empty;
        private bool _isCouponPopupVisible;
        private bool _isValidPopupOpen;
        private EditContext _editContextCoupon = null!;

        /// <summary>
        /// Keyed by StoreKey and filled at start. SubmitAsync skips any availability whose store
        /// key is missing here, along with its price points and codes.
        /// </summary>
        private Dictionary<string, StoreDTO> _storeDict = new();
        /// <summary>
        /// Converted with the current culture. Used only to look up display names for price points
        /// by CouponId.
        /// </summary>
        private List<Models.Coupon> _couponLists = new();
 
        /// <summary>
        /// Replaced with a new instance each time the popup opens. The price point methods and
        /// SubmitAsync dereference it, so OpenCouponSelector must run before any of them.
        /// </summary>
        private CouponSelector? _couponSelector;  
 
        /// <summary>
        /// Flat list where each item points to its parent by ParentId. Stores have ids
        /// "SK"+StoreKey, price points "CI"+StoreKey+"-"+CouponId, and codes use the channel id.
        /// </summary>
        private List<Models.Misc.CouponDetailTreeItem> _treeData = new();

        string _couponName = string.Empty;
        string _storeCountDisplay = string.Empty;

        EmailSenderPopup _emailSenderRef = null!;
        bool _isDataExist = false;
        bool _emailVisible;



        //On Loads
        protected override async Task OnInitializedAsync() 
        {
            try
            {
                AppState.InProgress = true;
                var rs = await _couponRepo.GetStoreDetailDataAsync(AppState.User.Brand.BrandId);
                // ToDictionary throws ArgumentException on a duplicate StoreKey, and only
                // ApiException is caught here.
                _storeDict = rs.Stores.ToDictionary(x => x.StoreKey);
                _couponLists = rs.Coupons.Select(x => App_ConsoleDx.Shared.ConsoleModelConvertor.CouponFromDTO(x, AppState.Culture)).ToList();
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
                return;
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                _treeData = new();
                // On first render the script gets an empty list, so the tree widget exists before
                // any coupon is submitted.
                await jsRuntime.InvokeVoidAsync("createCouponTreeView", _treeData); 
                StateHasChanged();
            } 

        }


        //Methods
        public class CouponSelector
        {
            /// <summary>
            /// Only the coupon is required, so validation passes with no price point chosen;
            /// SubmitAsync handles that case.
            /// </summary>
            [Required(ErrorMessageResourceName = nameof(Resource.ValidatorMsg_RequireCoupon), ErrorMessageResourceType = typeof(Resource))]
            public Models.Coupon? SelectedCoupon { get; set; }
            public List<CouponAvailabilityDTO> CouponPricePoints { get; set; } = new();
            public CouponAvailabilityDTO? SelectedPricePoint { get; set; }
            /// <summary>
            /// True lists active availabilities, false inactive ones. It is kept across coupon
            /// changes so a new pick uses the current filter.
            /// </summary>
            public bool SelectActive = true;
        }
       
        /// <summary>
        /// Rebuilds the price point list from the selected coupon's availabilities, keeping only
        /// rows whose IsActive equals val, then picks a default. With no coupon selected it records
        /// only the flag.
        /// </summary>
        private void SetFilterPricePoint(bool val)
        {
            _couponSelector.SelectActive = val;
            if (_couponSelector.SelectedCoupon != null)
            {
                _couponSelector.CouponPricePoints = _couponSelector.SelectedCoupon.CouponAvailabilities.Where(x => x.IsActive == val).ToList();
                SetDefaultPricePoint(_couponSelector.SelectedCoupon);
            }
        }

        private void OpenCouponSelector()
        {
            _isCouponPopupVisible = true;
            _couponSelector = new();
            // The edit context must wrap the same new instance, or Validate would check an old
            // selector.
            _editContextCoupon = new EditContext(_couponSelector); 
            StateHasChanged(); 
        }

        /// <summary>
        /// Names each price point from the loaded coupon list, using an empty string when none
        /// matches. It then keeps one row per CouponId, highest id first. For example ids 3, 5, 3
        /// become 5, 3. With two or more rows, an "All Price Points" entry with id -999 goes first
        /// and is selected. One row is selected directly, and none leaves the selection null.
        /// </summary>
        private void SetDefaultPricePoint(Models.Coupon coupon)
        {
            foreach (CouponAvailabilityDTO cpp in _couponSelector.CouponPricePoints)
                cpp.CouponName = _couponLists.FirstOrDefault(x => x.CouponId == cpp.CouponId)?.DisplayName ?? string.Empty;

            _couponSelector.CouponPricePoints = _couponSelector.CouponPricePoints.OrderByDescending(x => x.CouponId).DistinctBy(x=> x.CouponId).ToList();  

            if (_couponSelector.CouponPricePoints.Count > 1)
            {
                var cpp = new CouponAvailabilityDTO() { CouponId = -999, CouponName = "All Price Points" };
                _couponSelector.CouponPricePoints.Insert(0, cpp);
                _couponSelector.SelectedPricePoint = cpp;
            }
            else if (_couponSelector.CouponPricePoints.Count == 1)
            {
                _couponSelector.SelectedPricePoint = _couponSelector.CouponPricePoints.First();
            }
            else
            {
                _couponSelector.SelectedPricePoint = null;
            }
        }

        private async Task GetCouponCodeChannel(Models.Coupon coupon)
        {
            try
            {
                AppState.InProgress = true;

                _couponSelector.SelectedCoupon = coupon;

                // A null result returns early, leaving the coupon selected but its price points
                // unchanged.
                var rs = await _couponRepo.GetCouponByIdAsync(AppState.User.Brand.BrandId, coupon.CouponId);

                if (rs == null) return;

                // The fetched availabilities replace the coupon's own, because SetFilterPricePoint
                // and SubmitAsync both read them from the coupon.
                _couponSelector.SelectedCoupon.CouponAvailabilities = rs.CouponAvailabilities.ToList();

                _couponSelector.CouponPricePoints = rs.CouponAvailabilities.ToList();

                SetFilterPricePoint(_couponSelector.SelectActive);
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
                return;
            }
            finally
            {
                AppState.InProgress = false;
            }


        }

        private async Task SubmitAsync()   
        {
            try
            {
                AppState.InProgress = true;  

                if (_editContextCoupon.Validate())
                {
                    // A placeholder entry keeps the dereferences below from failing and sends the
                    // request down the single-id branch.
                    if (_couponSelector.SelectedPricePoint == null)
                    {
                        _couponSelector.SelectedPricePoint = new CouponAvailabilityDTO() { CouponId = -69420 };
                    }

                    // Price point nodes come from every availability matching the active flag, not
                    // only the chosen price point. Code leaves are added only under price points
                    // whose ids appear in couponIds.
                    List<CouponAvailabilityDTO> queryCoupAvail = _couponSelector.SelectedCoupon.CouponAvailabilities.Where(x => x.IsActive == _couponSelector.SelectActive).ToList();

                    // The -999 entry expands to every id in the list, including -999 itself, since
                    // it sits at index 0. Any other choice queries just its own id.
                    var couponIds = _couponSelector.SelectedPricePoint.CouponId == -999 ? _couponSelector.CouponPricePoints.Select(x => x.CouponId).ToList() : new List<int>() { _couponSelector.SelectedPricePoint.CouponId };

                    // Channels are filtered by the same active flag as the availabilities.
                    var channelCodeData = (await _couponRepo.GetCouponCodeChannelsAsync(AppState.User.Brand.BrandId, couponIds)).Where(x => x.IsActive == _couponSelector.SelectActive).ToList();
                    // Codes are fetched for every queried price point id, so "All Price Points"
                    // covers each price point in the list.
                    var couponCodeData = (await Task.WhenAll(couponIds.Select(id => _couponRepo.GetCouponCodesByIdAsync(AppState.User.Brand.BrandId, id)))).SelectMany(x => x).ToList();

                    List<Models.Misc.CouponDetailTreeItem> treeData = new();

                    // Each distinct store yields one root node. Its price points follow it, and
                    // each price point's channel codes follow that, so children always come after
                    // their parent in the list.
                    foreach (string storeKey in queryCoupAvail.Select(c => c.StoreKey).Distinct())
                    {
                        if (_storeDict.TryGetValue(storeKey, out var store))
                        {
                            treeData.Add(new()
                            {
                                Id = "SK" + store.StoreKey,
                                ParentId = null,
                                StoreAlias = store.Alias,
                                DisplayValue = store.Alias
                            });

                            foreach (CouponAvailabilityDTO coupon in queryCoupAvail.Where(c => c.StoreKey == store.StoreKey))
                            {
                                treeData.Add(new()
                                {
                                    Id = "CI" + coupon.StoreKey + "-" + coupon.CouponId,
                                    ParentId = "SK" + store.StoreKey,
                                    PricePointName = coupon.CouponName,
                                    ActivationStartDate = coupon.StartDate,
                                    ActivationEndDate = coupon.EndDate,
                                    DisplayValue = coupon.CouponName ?? "",
                                    StoreAlias = store.Alias


                                });

                                foreach (var couponCode in couponCodeData.Where(cc => cc.CouponId == coupon.CouponId))
                                {
                                    // A code leaf needs both a code id match and a store match.
                                    // The same code appears only under stores whose channel rows
                                    // list it.
                                    foreach (var ccp in channelCodeData.Where(cc => cc.CouponCodeId == couponCode.CouponCodeId && cc.StoreKey == store.StoreKey))
                                    {
                                        // Example: prefix "AB" and code "123" give display text
                                        // "AB123". The leaf's parent id repeats the price point
                                        // node's id, for example "CI12-5".
                                        treeData.Add(new()
                                        {
                                            Id = ccp.CouponCodeChannelId.ToString(),
                                            ParentId = "CI" + coupon.StoreKey + "-" + coupon.CouponId,
                                            PricePointName = coupon.CouponName,
                                            StoreAliasPricePointCode = ccp.ChannelPrefix + ccp.CouponCodeStr,
                                            DisplayValue = ccp.ChannelPrefix + ccp.CouponCodeStr,
                                            ActivationStartDate = ccp.StartDate,
                                            ActivationEndDate = ccp.EndDate,
                                            StoreAlias = store.Alias
                                        });


                                    }
                                }
                            }
                        }
                    }

                    _isCouponPopupVisible = false;

                    _isDataExist = treeData != null && treeData.Any();

                    _treeData = treeData!;

                    _couponName = _couponSelector.SelectedCoupon.DisplayName;
                    // Every node carries its store alias, so distinct aliases count the stores
                    // shown. Two stores with the active filter give "2 Active Stores".
                    _storeCountDisplay = $"{_treeData.DistinctBy(x => x.StoreAlias).Count()} {(_couponSelector.SelectActive ? "Active" : "Inactive")} Stores";

                    // The script rebuilds the tree from the new list, and StateHasChanged then
                    // updates the name, count and data flag in the markup.
                    await jsRuntime.InvokeVoidAsync("createCouponTreeView", _treeData);



                    StateHasChanged();
                }
                else
                {
                    // Opens the validation popup instead of querying when no coupon is chosen.
                    _isValidPopupOpen = true;
                    return;
                }
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
                return;
            }
            finally
            {
                AppState.InProgress = false;
            }


        }



        private async Task DownloadCSVAsync()
        {
            
            //call js to download 
            string content = "Store Alias,Price Point,Code,Activation Start Date,Activation End Date\n";
            // The header and each row are sent to the page one call at a time, and the script
            // assembles them until downloadCSVFile saves the file.
            await jsRuntime.InvokeVoidAsync("appendCSVContentToDownload", content);
          

            foreach (var customItem in _treeData)
            {
                // Store root nodes have no price point name, so they are left out. Price point
                // rows are written with an empty Code column, and code rows with their full code.
                // A null date gives an empty field.
                if (!string.IsNullOrEmpty(customItem.PricePointName))
                {
                    string rowContent = $"{customItem.StoreAlias},{customItem.PricePointName},{customItem.StoreAliasPricePointCode},{customItem.ActivationStartDate?.ToString("yyyy-MM-dd")},{customItem.ActivationEndDate?.ToString("yyyy-MM-dd")}\n";
                    await jsRuntime.InvokeVoidAsync("appendCSVContentToDownload", rowContent);
                }
            }

            
          
            // The file name uses today's local date as month-day-year, unlike the year-month-day
            // dates in the rows.
            await jsRuntime.InvokeVoidAsync("downloadCSVFile", _couponName + " Store Details " + DateTime.Now.ToString("MM-dd-yyyy"));
        }

        private async Task PrintAsync()
        {
            // Printing is left to the page script, which receives only the target element id.
            await jsRuntime.InvokeVoidAsync("addIframeToDiv", "iframe-div");
        }

        private async Task OpenEmailSenderAsync()
        {
            // The reference is assigned by the markup once the popup component renders. Before
            // that, the call does nothing.
            if (_emailSenderRef != null)
                await _emailSenderRef.OpenEmailSenderAsync(_couponName, EmailSenderPopupType.CouponStoreDetail);
        }

        private async Task SendCSVEmailAsync()
        {
            try
            {
                EmailDTO emailDTO;
                ReportEmail repEmail;

                //CSV
                StringBuilder csvContentBuilder = new StringBuilder();
                //csv header
                csvContentBuilder.AppendLine("Store Alias,Price Point,Code,Activation Start Date,Activation End Date");

                string csvContent;
                // These rows match DownloadCSVAsync, but AppendLine ends each one with
                // Environment.NewLine instead of "\n".
                foreach (var customItem in _treeData)
                {
                    if (!string.IsNullOrEmpty(customItem.PricePointName))
                    {
                        string rowContent = $"{customItem.StoreAlias},{customItem.PricePointName},{customItem.StoreAliasPricePointCode},{customItem.ActivationStartDate?.ToString("yyyy-MM-dd")},{customItem.ActivationEndDate?.ToString("yyyy-MM-dd")}";
                        csvContentBuilder.AppendLine(rowContent);
                    }
                }
                csvContent = csvContentBuilder.ToString();
                //End CSV

                repEmail = _emailSenderRef.GetReportEmail();
                emailDTO = new()
                {
                    FromBrandId = AppState.User.Brand.BrandId,
                    DisplayName = "display name",
                    ToEmail = new[] { repEmail.EmailTo },
                    Subject = repEmail.EmailSubject,
                    Body = repEmail.Body,
                    AttachmentName = _couponName + " Store Details " + DateTime.Now.ToString("yyyy-MM-dd HH:mm") + ".csv",
                    AttachmentRaw = csvContent,
                    AttachmentType = "csv"
                };

                await _emailRepo.SendSingleEmailWithAttachmentAsync(emailDTO);
                return;
            }
            catch (ApiException ex)
            {
                apiExHandler.HandleApiException(ex);
                return;
            }
            finally
            {
                // The e-mail popup closes whether the send succeeds or throws.
                _emailVisible = false;
            }
        }
    }

    
}
