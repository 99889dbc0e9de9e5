/*
 * Backs a Blazor form section that edits a survey's incentives, each with a coupon, localized
 * descriptions, email templates and a set of chosen stores. The hierarchy picked for incentives is
 * kept on Data.IncentiveHierarchyObj and also as a filtered working copy in _storeHierarchy.
 * FilterBySurveyType rebuilds that copy from a JSON clone and trims its stores against the
 * survey's own store selection. FilterIncentives then gives each incentive its own tree without
 * stores claimed by the other non-default incentives. Hierarchy changes, adding and removing rows
 * all pass through FilterBySurveyType, which ends by calling RefreshSurveyState so the parent can
 * update.
 */
using DevExpress.Blazor;
using App_ConsoleDx.Components;
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using System.Linq.Expressions;
using Lib_Common.Shared.Model;
using static App_ConsoleDx.Features.Surveys.Surveys.Surveys;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    [Authorize]
    public partial class SurveyIncentives : LocalizedComponent
    {
        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        [Inject]
        private AppStateService appState { get; set; }
        [Parameter]
        public SurveyEditModel Data { get; set; }
        [Parameter]
        public List<StoreHierarchyDTO> StoreHierarchies { get; set; } = new List<StoreHierarchyDTO>();

        [Parameter]
        public List<Coupon> Coupons { get; set; }

        [Parameter]
        public List<EmailTemplateDTO> InviteTemplates { get; set; }

        [Parameter]
        public List<EmailTemplateDTO> ReminderTemplates { get; set; }

        [Parameter]
        public List<EmailTemplateDTO> ResponseTemplates { get; set; }

        [Parameter]
        public EditContext EditContext { get; set; }

        [Parameter]
        public RefreshSurveyStateDelegate RefreshSurveyState { get; set; }

        /// <summary>
        /// Filtered working copy of the incentive hierarchy; it is replaced whenever a hierarchy is
        /// selected or the filters rerun.
        /// </summary>
        public StoreHierarchyDTO? _storeHierarchy { get; set; } = new StoreHierarchyDTO();

        private Dictionary<short, string> _days = DayDictionary.CreateDictionary(false);

        private string? ValidateIncentiveCoupon(SurveyIncentive incentive, EditContext editContext)
        {
            // Reports a missing coupon only after form validation has already put a message on the
            // "Incentives" field, so a fresh form shows no per-row errors.
            if (editContext.GetValidationMessages(editContext.Field("Incentives")).Any() && incentive.Coupon == null)
            {
                return "The Incentive field in Incentives must be selected.";
            }

            return null;
        }

        private string? ValidateIncentiveDescription(SurveyIncentive incentive, EditContext editContext, string? text)
        {
            var validationMessages = editContext.GetValidationMessages(editContext.Field("Incentives"));
            // Uses the same gate as the other validators: null or empty text fails, and so does
            // anything longer than 5000 characters (5001 characters returns the second message).
            if (validationMessages.Any() && string.IsNullOrEmpty(text))
            {
                return "This Description option must be populated.";
            }

            if (validationMessages.Any() && !string.IsNullOrEmpty(text) && text.Length > 5000)
            {
                return "The Description option can not be greater than 5000 characters.";
            }

            return null;
        }

        private string? ValidateIncentiveStores(SurveyIncentive incentive, EditContext editContext)
        {
            // Fails when the incentive has no selected hierarchy items, once the Incentives field
            // already has a validation message.
            if (editContext.GetValidationMessages(editContext.Field("Incentives")).Any() && !incentive.SelectedHierarchyItems.Any())
            {
                return "A store must be selected.";
            }

            return null;
        }

        protected override void OnAfterRender(bool firstRender)
        {
            base.OnAfterRender(firstRender);

            // Replays the loaded hierarchy with firstRender true, so saved store selections are
            // kept while the trees are filtered.
            if (firstRender)
            {
                SelectedItemChanged(Data.IncentiveHierarchyObj, firstRender);
            }
        }

        private void SelectedItemChanged(StoreHierarchyDTO? hier, bool firstRender)
        {

            // Both values are set and a render is queued before the null check, so clearing the
            // selection still updates the screen.
            Data.IncentiveHierarchyObj = hier;
            _storeHierarchy = hier;

            StateHasChanged();

            if (hier == null)
            {
                return;
            }

            // A user-driven change clears every incentive's store picks, because those ids came
            // from the previous hierarchy; the first render skips this to keep loaded data.
            if (!firstRender)
            {
                EmptySelectedItems();
            }
            FilterBySurveyType();
        }

        private async Task AddIncentiveAsync()
        {
            // The new row gets a unique id to scroll to, one empty description per app culture,
            // the survey's current templates and the current filtered hierarchy. It becomes the
            // default only when the list was empty.
            Data.Incentives.Add(new SurveyIncentive
            {
                UniqueId = $"incentive-{Guid.NewGuid()}",
                Descriptions = appState.Cultures.Select(x =>
                    new LocalizedText
                    {
                        LanguageCode = x.CultureCode,
                        Text = null
                    }).ToList(),
                InviteTemplate = Data.Invite_TemplateObj,
                ReminderTemplate = Data.Reminder_TemplateObj,
                ResponseTemplate = Data.Response_TemplateObj,
                hierarchyDTO = _storeHierarchy,
                IsDefault = Data.Incentives.Count == 0
            });

            FilterBySurveyType();
            // Yields briefly so the new row can render before the script looks for its element by
            // id.
            await Task.Delay(1);
            await ScrollToDivAsync(Data.Incentives.Last().UniqueId);
        }

        private async Task ScrollToDivAsync(string id)
        {
            // Passes the incentive's UniqueId to a page script function looked up by name.
            await jsRuntime.InvokeVoidAsync("scrollToIncentiveDivIfItExistsSmoothly", id);
        }

        private void RemoveIncentive(SurveyIncentive item)
        {
            Data.Incentives.Remove(item);

            if (Data.Incentives != null && Data.Incentives.Count > 0)
            {
                // If the removed row was the default, the first remaining row takes over, so a
                // non-empty list keeps a default. Removing the last row runs no filtering.
                if (item.IsDefault)
                {
                    Data.Incentives.First().IsDefault = true;
                }
                FilterBySurveyType();
            }
        }

        public void FilterBySurveyType()
        {
            // Without a survey type there is no store selection to filter against, so everything
            // is left as it is.
            if (Data == null || Data.SurveyTypeObj == null)
            {
                return;
            }

            // Item surveys treat the custom selection as an include list; every other type treats
            // the primary selection as an exclude list. Only entries of ObjectType Store give ids.
            var isCustom = Data.SurveyTypeObj.Id == (int)SurveyTypeEnum.Item;
            var listToUse = isCustom ? Data.SelectedCustomHierarchyItems : Data.SelectedPrimaryHierarchyItems;
            var filterListIds = listToUse.Where(x => x.ObjectType == ObjectType.Store).Select(x => x.Id).ToList();
            var excludeOnly = !isCustom;
            // The clone lets the folder store lists below be rewritten in place without changing
            // Data.IncentiveHierarchyObj.
            _storeHierarchy = DeepCopy.CloneJson(Data.IncentiveHierarchyObj);

            if (_storeHierarchy == null || _storeHierarchy.HierarchyFolders == null)
            {
                return;
            }

            // Example: a folder with stores 1, 2, 3 and a primary selection of {2} keeps 1 and 3,
            // and any incentive's pick of store 2 is dropped.
            if (excludeOnly)
            {
                List<StoreHierarchyFolderDTO> listItems = new List<StoreHierarchyFolderDTO>();
                foreach (var item in _storeHierarchy.HierarchyFolders)
                {
                    List<StoreDTO> storeList = new List<StoreDTO>();
                    if (item.Stores != null && item.Stores.Any())
                    {
                        foreach (var store in item.Stores)
                        {
                            if (!filterListIds.Contains(store.StoreKey))
                            {
                                storeList.Add(store);
                            }
                        }
                    }
                    item.Stores = storeList;
                    listItems.Add(item);
                }
                _storeHierarchy.HierarchyFolders = listItems;

                foreach (var incentive in Data.Incentives)
                {
                    incentive.SelectedHierarchyItems = incentive.SelectedHierarchyItems.Where(x => !filterListIds.Contains(x.Id)).ToList();
                }
            }
            else
            {
                // Example: the same folder with a custom selection of {2} keeps only store 2, and
                // incentive picks outside the selection are dropped.
                foreach (var item in _storeHierarchy.HierarchyFolders)
                {
                    var storeList = new List<StoreDTO>();
                    if (item.Stores != null && item.Stores.Any())
                    {
                        storeList.AddRange(item.Stores);
                    }
                    storeList.RemoveAll(x => !filterListIds.Contains(x.StoreKey));
                    item.Stores = storeList;
                }

                foreach (var incentive in Data.Incentives)
                {
                    incentive.SelectedHierarchyItems = incentive.SelectedHierarchyItems.Where(x => filterListIds.Contains(x.Id)).ToList();
                }
            }

            // Per-incentive trees are built only after the shared copy and the selections are
            // trimmed, because they read both.
            FilterIncentives();
            RefreshSurveyState();
        }

        private void FilterIncentives()
        {
            if (Data.Incentives.Count >= 1)
            {
                // Stores picked by non-default rows are collected once, before the loop clears the
                // default row's picks.
                var nonDefaultIncentiveStores = Data.Incentives.Where(x => !x.IsDefault).SelectMany(x => x.SelectedHierarchyItems).ToList();

                foreach (var incentive in Data.Incentives)
                {
                    // _storeHierarchy does not change inside the loop, so this exits on the first
                    // pass and leaves every incentive untouched.
                    if (_storeHierarchy == null || _storeHierarchy.HierarchyFolders == null)
                    {
                        return;
                    }
                    if (incentive.IsDefault)
                    {
                        // The default row keeps no picks of its own, so its tree shows every store
                        // that no non-default row has taken.
                        incentive.SelectedHierarchyItems = new List<TreeDataItem>();
                    }

                    // Hides stores taken by other rows but keeps this row's own picks visible.
                    // Example: A picks 1 and B picks 2, so A's tree hides 2, B's hides 1, and the
                    // default hides both.
                    var storeIds = nonDefaultIncentiveStores.Where(x => !incentive.SelectedHierarchyItems.Any(y => y.Id == x.Id)).Select(x => x.Id).ToList();
                    List<StoreHierarchyFolderDTO> listItems = new List<StoreHierarchyFolderDTO>();
                    foreach (var item in _storeHierarchy.HierarchyFolders)
                    {
                        List<StoreDTO> storeList = new List<StoreDTO>();
                        if (item.Stores != null && item.Stores.Any())
                        {
                            foreach (var store in item.Stores)
                            {
                                if (!storeIds.Contains(store.StoreKey))
                                {
                                    storeList.Add(store);
                                }
                            }
                        }
                        // New folder objects give each incentive its own store lists instead of
                        // sharing the working copy's folders. The StoreHierarchy back-reference is
                        // left null.
                        var newItem = new StoreHierarchyFolderDTO
                        {
                            StoreHierarchyFolderId = item.StoreHierarchyFolderId,
                            Name = item.Name,
                            ParentId = item.ParentId,
                            StoreHierarchyId = item.StoreHierarchyId,
                            StoreHierarchy = null,
                            Stores = storeList,
                        };
                        listItems.Add(newItem);
                    }
                    var filteredHier = new StoreHierarchyDTO
                    {
                        StoreHierarchyId = _storeHierarchy.StoreHierarchyId,
                        Name = _storeHierarchy.Name,
                        Shared = _storeHierarchy.Shared,
                        AllowDuplicates = _storeHierarchy.AllowDuplicates,
                        Owner = _storeHierarchy.Owner,
                        OwnerId = _storeHierarchy.OwnerId,
                        Brand = _storeHierarchy.Brand,
                        HierarchyFolders = listItems,
                    };

                    // The incentive keeps its current tree only when it is not the default and its
                    // tree Equals the rebuilt one.
                    if (incentive.hierarchyDTO == null || !incentive.hierarchyDTO.Equals(filteredHier) || incentive.IsDefault)
                    {
                        incentive.hierarchyDTO = filteredHier;
                    }
                }
            }
        }

        private void SetDefaultIncentive(SurveyIncentive incentive, bool val)
        {
            // Clearing the flag on every row first leaves at most one default; passing false
            // leaves none. Only FilterIncentives reruns, not RefreshSurveyState.
            Data.Incentives.ForEach(x => {
                x.IsDefault = false;
            });
            incentive.IsDefault = val;
            FilterIncentives();
        }
        
        private void EmptySelectedItems()
        {
            // Each row gets a new empty list rather than a cleared shared one.
            Data.Incentives.ForEach(x => {
                x.SelectedHierarchyItems = new();
            });
        }
    }
}
