/*
 * Prepares the object a grid edit form binds to when a survey row is added or edited. Lookup data
 * is loaded once into `_editData`. A new row gets a fresh `SurveyEditModel` with an empty
 * localized text per culture, while an existing row keeps working on whatever `_editEntity`
 * already holds. Checkbox lists and a two-level menu tree are then rebuilt from the lookups, and
 * for existing rows the saved ids are turned back into selected items and lookup objects. The
 * result goes back through `e.EditModel`, and `AppState.InProgress` stays set for the whole call,
 * cleared in `finally` even when an exception escapes.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Shared;
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App_ConsoleDx.Features.Surveys.Surveys
{
    public partial class Surveys : LocalizedComponent
    {
        /// <summary>
        /// Set from `e.IsNew` on every call, so it always reflects the edit currently being
        /// prepared rather than an earlier one.
        /// </summary>
        bool _isNewEntity = false;

        /// <summary>
        /// Runs when the grid asks for an edit model; every branch ends by assigning `e.EditModel`,
        /// or by rethrowing after logging.
        /// </summary>
        private async Task Grid_CustomizeEditModel(GridCustomizeEditModelEventArgs e)
        {
            try
            {
                // Raised before the awaited load so the flag also covers that wait; the `finally`
                // block lowers it on both success and failure.
                AppState.InProgress = true;

                // Lookups are fetched only on the first call and reused by every later edit, so
                // all lists below read from this cached `_editData`.
                if (_editData == null)
                {
                    await LoadEditData();
                }

                _isNewEntity = e.IsNew;
                if (_isNewEntity)
                {
                    // New rows start from a blank model; existing rows skip this and keep the
                    // current `_editEntity`, so everything after this block touches whichever one
                    // applies.
                    _editEntity = new SurveyEditModel(this);
                    _editEntity.IsLateDelivery = false;
                    _editEntity.Body = new SurveyBody();

                    // Each of the four localized texts gets one empty entry per culture in
                    // `AppState.Cultures`; with two cultures, each list holds two items with empty
                    // text and the two culture codes.
                    _editEntity.MessageReceipt = AppState.Cultures.Select(
                        x => new LocalizedText()
                        {
                            LanguageCode = x.CultureCode,
                            Text = string.Empty
                        }).ToList();

                    _editEntity.InviteText = AppState.Cultures.Select(
                        x => new LocalizedText()
                        {
                            LanguageCode = x.CultureCode,
                            Text = string.Empty
                        }).ToList();

                    _editEntity.ReminderText = AppState.Cultures.Select(
                        x => new LocalizedText()
                        {
                            LanguageCode = x.CultureCode,
                            Text = string.Empty
                        }).ToList();

                    _editEntity.ResponseText = AppState.Cultures.Select(
                        x => new LocalizedText()
                        {
                            LanguageCode = x.CultureCode,
                            Text = string.Empty
                        }).ToList();

                }

                // Cleared before rebuilding so selections from a previously edited survey do not
                // carry over into this one.
                _selectedMenuItems.Clear();
                _editEntity.SelectedCustomHierarchyItems.Clear();
                // Every option is created unselected; for an existing survey the `ForEach` passes
                // further down flip `IsSelected` on the saved ones.
                _editEntity.DeliveryMethods_List = _editData.DeliveryMethods.Select(
                    x => new DeliveryMethod_ListItem()
                    {
                        IsSelected = false,
                        DeliveryMethod_ = x
                    }).ToList();

                _editEntity.OrderTypes_List = _editData.OrderTypes.Select(
                    x => new OrderType_ListItem()
                    {
                        IsSelected = false,
                        OrderType_ = x
                    }).ToList();

                _editEntity.OrderSources_List = _editData.SurveyOrderSources.Select(
                    x => new SurveyOrderSource_ListItem()
                    {
                        IsSelected = false,
                        OrderSource_ = x
                    }).ToList();
              
                _editEntity.OrderServingMethod_List = _editData.ServingMethods.Select(
                    x => new OrderServingMethod_ListItem()
                    {
                        IsSelected = false,
                        OrderServingMethod_ = x
                    }).ToList();

                _editEntity.CustomerType_List = _editData.CustomerTypes.Select(
                    x => new SurveyCustomerType_ListItem()
                    {
                        IsSelected = false,
                        CustomerType_ = x
                    }).ToList();

                // Category nodes get the negated category id and item nodes the plain item id, so
                // category 5 becomes "-5" and item 5 stays "5" and the two cannot collide in the
                // tree. Both levels are sorted by localized name. A null `Items` becomes an empty
                // list, so the later `x.Items.ForEach` never meets null.
                _menuItems = _editData.Categories.Select( x=>new TreeViewNestedItem()
                {
                    Id = (-1*x.ItemCategoryId).ToString(),
                    Name = Localizer.Localize(x.Names, AppState.Culture),
                    Items = x.Items == null ? new List<TreeViewNestedItem>() : x.Items.Select( y=>new TreeViewNestedItem()
                    {
                        Id = y.ItemId.ToString(),
                        Name = Localizer.Localize(y.Names, AppState.Culture)
                    }).OrderBy(c=>c.Name).ToList()
                    
                }).OrderBy(x => x.Name).ToList();

                if (_isNewEntity == false)
                {
                    // The saved type id is turned into a `KeyedItem` with a localized name; when
                    // no lookup matches, `SurveyTypeObj` is left as it was rather than cleared.
                    var surveyTypeItem = _editData.SurveyTypes.Where(x => x.SurveyTypeId == _editEntity.SurveyTypeId)
                        .Select(x => new KeyedItem<int>(){Id = x.SurveyTypeId, Name=Localizer.Localize(x.Names, AppState.Culture)})
                        .FirstOrDefault();
                    if(surveyTypeItem != null)
                    {
                        _editEntity.SurveyTypeObj = surveyTypeItem;
                    }

                    // Each template object is matched by its saved id against the template lists;
                    // as with the survey type, a missing match leaves the existing object
                    // untouched.
                    var inviteTemplate = InviteTemplates()
                        .FirstOrDefault(x => x.Id == _editEntity.InviteEmailTemplateId);

                    if(inviteTemplate != null)
                    {
                        _editEntity.Invite_TemplateObj = inviteTemplate;
                    }

                    var reminderTemplate = ReminderTemplates()
                        .FirstOrDefault(x => x.Id == _editEntity.ReminderEmailTemplateId);

                    if(reminderTemplate != null)
                    {
                        _editEntity.Reminder_TemplateObj = reminderTemplate;
                    }

                    var responseTemplate = ResponseTemplates()
                        .FirstOrDefault(x => x.Id == _editEntity.ResponseEmailTemplateId);

                    if(responseTemplate != null)
                    {
                        _editEntity.Response_TemplateObj = responseTemplate;
                    }

                    // Resolved only when an id is saved; if the id has no matching hierarchy,
                    // `FirstOrDefault` sets the object to null, unlike the template lookups above.
                    if(_editEntity.TriggerHierarchyId!= null)
                    {
                        _editEntity.TriggerHierarchyObj = _editData.StoreHierarchies
                            .FirstOrDefault(x => x.StoreHierarchyId== _editEntity.TriggerHierarchyId);
                    }

                    if(_editEntity.ExceptionHierarchyId != null)
                    {
                        _editEntity.ExceptionHierarchyObj = _editData.StoreHierarchies
                            .FirstOrDefault(x => x.StoreHierarchyId == _editEntity.ExceptionHierarchyId);
                    }

                    // Marks every saved delivery method in the freshly built list; saved ids
                    // absent from the lookup list are simply skipped, and the four passes below
                    // follow the same rule.
                    _editEntity.DeliveryMethods.ForEach(x =>
                    {
                        var delivery = _editEntity.DeliveryMethods_List.FirstOrDefault(y => y.DeliveryMethod_.DeliveryMethodId == x.DeliveryMethodId);
                        if (delivery != null)
                        {
                            delivery.IsSelected = true;
                        }
                    });

                    _editEntity.OrderTypes.ForEach(x =>
                    {
                        var type = _editEntity.OrderTypes_List.FirstOrDefault(y => y.OrderType_.OrderTypeId == x.OrderTypeId);
                        if (type != null)
                        {
                            type.IsSelected = true;
                        }
                    });

                    _editEntity.SurveyOrderSources.ForEach(x =>
                    {
                        var sources = _editEntity.OrderSources_List.FirstOrDefault(y => y.OrderSource_.SurveyOrderSourceId == x.SurveyOrderSourceId);
                        if (sources != null)
                        {
                            sources.IsSelected = true;
                        }
                    });

                    _editEntity.OrderServingMethods.ForEach(x =>
                    {
                        var method = _editEntity.OrderServingMethod_List.FirstOrDefault(y => y.OrderServingMethod_.OrderServingMethodId == x.OrderServingMethodId);
                        if (method != null)
                        {
                            method.IsSelected = true;
                        }
                    });

                    _editEntity.SurveyCustomerTypes.ForEach(x =>
                    {
                        var type = _editEntity.CustomerType_List.FirstOrDefault(y => y.CustomerType_.CustomerTypeId == x.CustomerTypeId);
                        if (type != null)
                        {
                            type.IsSelected = true;
                        }
                    });

                    // Menu items are restored only when `MenuItemBased` is true; when it is null
                    // or false, `_selectedMenuItems` stays empty after the clear above.
                    if (_editEntity.MenuItemBased.HasValue)
                    {                        
                        if (_editEntity.MenuItemBased.Value)
                        {
                            // Only leaf nodes are checked, and their string ids are parsed back to
                            // int for the lookup; category nodes with negative ids are never
                            // compared.
                            var selected = _editEntity.Items.ToHashSet();
                            _menuItems.ForEach(x =>
                            { 
                                x.Items.ForEach(y => {
                                    if(selected.Contains(int.Parse(y.Id)))
                                    {
                                        _selectedMenuItems.Add(y);
                                    }
                                });
                            });
                            
                        }
                    }

                    // Rebuilds the trigger store selection from the saved store keys. A store
                    // listed in several folders is added only once, with `ParentId` taken from the
                    // first folder that holds it. For example, store "A" in folders 3 and 7 yields
                    // one item with parent 3.
                    if(_editEntity.TriggerHierarchyObj != null)
                    {
                        _editEntity.SelectedCustomHierarchyItems.Clear();
                        var _triggerStores = new HashSet<string>();
                        _editEntity.Stores.ForEach(x => {
                            _editEntity.TriggerHierarchyObj.HierarchyFolders.ForEach(y => {
                                    var store = y.Stores.FirstOrDefault(z => z.StoreKey == x);

                                    if(store != null) {
                                        if (_triggerStores.Contains(x) == false)
                                        {
                                            _triggerStores.Add(x);
                                            _editEntity.SelectedCustomHierarchyItems.Add(new StoreHierarchy.TreeDataItem()
                                            {
                                                Id = x,
                                                Name = store.Name,
                                                ObjectType = ObjectType.Store,
                                                ParentId = y.StoreHierarchyFolderId
                                            });                                           
                                        }
                                    }                                
                            });
                        });
                    }

                    // Same rebuild for the exception hierarchy, but the results go into
                    // `SelectedPrimaryHierarchyItems`, with the same first-folder-wins
                    // de-duplication.
                    if(_editEntity.ExceptionHierarchyObj != null)
                    {
                        _editEntity.SelectedPrimaryHierarchyItems.Clear();
                        var _exceptionStores = new HashSet<string>();
                        _editEntity.Stores.ForEach(x => {
                            _editEntity.ExceptionHierarchyObj.HierarchyFolders.ForEach(y => {
                                var store = y.Stores.FirstOrDefault(z => z.StoreKey == x);

                                if (store != null)
                                {
                                    if (_exceptionStores.Contains(x) == false)
                                    {
                                        _editEntity.SelectedPrimaryHierarchyItems.Add(new StoreHierarchy.TreeDataItem()
                                        {
                                            Id = x,
                                            Name = store.Name,
                                            ObjectType = ObjectType.Store,
                                            ParentId = y.StoreHierarchyFolderId
                                        });

                                        _exceptionStores.Add(x);
                                    }
                                }
                            });
                        });
                    }


                    // Unlike the trigger and exception hierarchies, this runs even when no
                    // incentive hierarchy id is saved; no match leaves the object null, and the
                    // loop below is then skipped.
                    _editEntity.IncentiveHierarchyObj = _editData.StoreHierarchies
                            .FirstOrDefault(x => x.StoreHierarchyId == _editEntity.IncentivesHierarchyId);


                    // Each raw incentive is converted against the cached lookups and the current
                    // culture; a null source yields an empty list, so the loop below is safe to
                    // run.
                    _editEntity.Incentives = _editEntity.RawIncentives != null ? _editEntity.RawIncentives
                        .Select(x => ConsoleModelConvertor.SurveyIncentiveFromDTO(x, _editData, AppState.Culture)).ToList() : new List<SurveyIncentive>();


                    // Each incentive's store keys become tree items. There is no de-duplication
                    // here, so a store found in two folders adds two entries, one per folder.
                    if(_editEntity.IncentiveHierarchyObj != null)
                    {
                        foreach(var incentive in _editEntity.Incentives)
                        {
                            foreach(var storeKey in incentive.StoreKeys)
                            {
                                foreach (var hrFolder in _editEntity.IncentiveHierarchyObj.HierarchyFolders)
                                {
                                    var store = hrFolder.Stores.FirstOrDefault(z => z.StoreKey == storeKey);

                                    if (store != null)
                                    { 
                                        incentive.SelectedHierarchyItems.Add(new StoreHierarchy.TreeDataItem()
                                        {
                                            Id = storeKey,
                                            Name = store.Name,
                                            ObjectType = ObjectType.Store,
                                            ParentId = hrFolder.StoreHierarchyFolderId
                                        });
                                    }
                                }
                            }
                        }
                    }

                }

                // Hides the toolbar panel while the edit form is open.
                ShowToolBarPanel = false;

                // Hands the prepared model to the grid, which binds the edit form to it.
                e.EditModel = _editEntity;

            }
            catch (Exception ex)
            {
                // The message and stack trace are logged, then `throw` rethrows the original
                // exception so the grid still sees the failure.
                Console.WriteLine("Exception: " + ex.Message + " StackTrace: " + ex.StackTrace);
                throw;
            }
            finally
            {
                AppState.InProgress = false;
            }
        }

    }
}
