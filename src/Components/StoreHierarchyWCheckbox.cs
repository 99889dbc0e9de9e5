/*
 * Turns a store hierarchy of folders and stores into a flat list of tree items and passes it to
 * the JavaScript function renderTreeViewPlain. That function draws a checkbox tree into a div
 * whose id is a per-instance Guid. Setting StoreHierarchy flags a redraw, and OnParametersSetAsync
 * rebuilds the list and prunes folders with no stores below them. RenderTreeView sends the list
 * only while the redraw flag is set. Checkbox changes arrive as TreeViewSelectedItemsService
 * events, filtered to this instance and to stores, and refill the cascaded SelectedItems list
 * before SelectedItemsChanged is raised.
 */
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace App_ConsoleDx.Components;

[Authorize]
public class StoreHierarchyWCheckbox : ComponentBase, IDisposable
{
    /// <summary>
    /// Removes this instance's handler from the injected service's event. Otherwise the event's
    /// delegate list would keep calling OnSelectedItemsChanged on a disposed component.
    /// </summary>
    public void Dispose()
    {
        this.SelectedChangedUnsubscribe();
    }
    /// <summary>
    /// Renders only an empty container div, and only once both the hierarchy and the prepared data
    /// source exist. Its contents come from the JavaScript call in RenderTreeView, which finds the
    /// div by the same _key id.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        if (StoreHierarchy is not null)
        {
            if (_dataSource is not null)
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "id", _key);
                __builder.AddAttribute(2, "class", "overflow-y-auto form-control h-100");
                __builder.AddElementReferenceCapture(3, __value => _treeContainer = __value);
                __builder.CloseElement();
            }
        }
    }

    [Inject] private TreeViewSelectedItemsService treeViewSelectedItemsService { get; set; } = default!;
    [Inject] private IJSRuntime jsRuntime { get; set; } = default!;
    private StoreHierarchyDTO? _storeHierarchy;
    [Parameter]
    public StoreHierarchyDTO? StoreHierarchy
    {
        get
        {
            return _storeHierarchy;
        }
        set
        {
            // Replacing one hierarchy with another flags a redraw only when their hash codes
            // differ; an equal hash code leaves _needRender as it was.
            if (_storeHierarchy is not null)
            {
                if (value is not null)
                {
                    // Hopefully this is enough to ensure a rerender.
                    if (_storeHierarchy.GetHashCode() != value.GetHashCode())
                    {
                        this._needRender = true;
                    }
                }
            }
            else
            {
                // The first non-null hierarchy always flags a redraw. Assigning null in either
                // branch sets no flag.
                if (value is not null)
                {
                    this._needRender = true;
                }
            }
            _storeHierarchy = value;
        }
    }

    /// <summary>
    /// Shared with the parent through a cascading value. This component clears and refills this
    /// list in place rather than replacing it.
    /// </summary>
    [CascadingParameter] public List<TreeDataItem> SelectedItems { get; set; } = default!;
    /// <summary>
    /// When false, a changed hierarchy empties SelectedItems during PrepareTreeDataSource.
    /// </summary>
    [Parameter] public bool PreserveSelected { get; set; } = false;
    [Parameter] public EventCallback<List<TreeDataItem>> SelectedItemsChanged { get; set; }
    /// <summary>
    /// Copied into the Expanded flag of every JSTreeItem each time the tree is sent to JavaScript.
    /// </summary>
    [Parameter] public bool IsExpanded { get; set; } = false;

    private List<TreeDataItem>? _dataSource { get; set; } = default!;
    /// <summary>
    /// Serves both as the container div's id and as the TreeView value that incoming selection
    /// events must match.
    /// </summary>
    private Guid _key = Guid.NewGuid();
    /// <summary>
    /// Set by the StoreHierarchy setter and cleared only after the JavaScript call returns. This
    /// makes RenderTreeView call JavaScript once per change rather than after every Blazor render.
    /// </summary>
    private bool _needRender = false;
    private ElementReference _treeContainer;

    private TreeDataItem? GetParentItem(TreeDataItem item)
    {
        if (item.ParentId == null)
        {
            return null;
        }
        return _dataSource?.FirstOrDefault(x => x.Id == item.ParentId);
    }
    /// <summary>
    /// Rebuilds the list on every parameter set, but RenderTreeView sends it only when _needRender
    /// is set.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        PrepareTreeDataSource();
        await RenderTreeView();
    }
    /// <summary>
    /// Also tried after each render; once the tree has been sent, the _needRender check makes this
    /// a no-op.
    /// </summary>
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);
        await RenderTreeView();
    }
    protected override void OnInitialized()
    {
        base.OnInitialized();
        this.SelectedChangedSubscribe();
    }
    void SelectedChangedSubscribe()
    {
        treeViewSelectedItemsService.SelectedChangedEventHandler += OnSelectedItemsChanged;
    }
    void SelectedChangedUnsubscribe()
    {
        treeViewSelectedItemsService.SelectedChangedEventHandler -= OnSelectedItemsChanged;
    }
    /// <summary>
    /// Ignores events for other tree instances, then keeps only store nodes from the payload.
    /// </summary>
    private async void OnSelectedItemsChanged(object? sender, SelectedItemsChangedEventArgs e)
    {
        if (e.Payload.TreeView != _key.ToString())
        {
            return;
        }
        SelectedItems.Clear();
        // Tree ids are converted back to store keys through TreeHelper, so SelectedItems holds
        // store-keyed items like those in _dataSource.
        SelectedItems.AddRange(
          e.Payload.Items.Where(x => x.ObjectType == ObjectType.Store)
              .Select(x => new TreeDataItem()
              {
                  Id = TreeHelper.GetStoreKeyFromTreeKey(x.Id),
                  ParentId = x.ParentId,
                  Name = x.Name,
                  ObjectType = ObjectType.Store
              }).ToList()
          );
        // Passes the same list instance that was just refilled.
        await SelectedItemsChanged.InvokeAsync(SelectedItems);
    }

    /// <summary>
    /// Searches depth-first and returns true as soon as a direct child is a store or a child folder
    /// has a store somewhere below it. Example: folder A holds folder B, which holds store S, so
    /// both A and B return true. A subtree of folders only returns false.
    /// </summary>
    private bool HasChildrenStores(TreeDataItem item)
    {
        var childrenList = _dataSource!.Where(x => x.ParentId == item.Id).ToList();
        if (childrenList.Any(x => x.ObjectType == ObjectType.Store))
        {
            return true;
        }
        foreach (var childItem in childrenList.Where(x => x.ObjectType == ObjectType.Folder).ToList())
        {
            if (this.HasChildrenStores(childItem))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Drops every folder whose subtree has no store. All checks run against the unpruned list
    /// before anything is removed. The kept folders end up after all stores in _dataSource.
    /// </summary>
    private void RemoveEmptyFolders()
    {
        if (_dataSource is null)
        {
            return;
        }
        var folders = _dataSource.Where(x => x.ObjectType == ObjectType.Folder).ToList();
        var emptyFolders = new List<TreeDataItem>();
        foreach (var folder in folders)
        {
            if (!this.HasChildrenStores(folder))
            {
                emptyFolders.Add(folder);
            }
        }
        if (emptyFolders.Any())
        {
            emptyFolders.ForEach(x =>
            {
                folders.Remove(x);
            });
            emptyFolders.Clear();
        }
        _dataSource = _dataSource.Where(x => x.ObjectType != ObjectType.Folder).ToList();
        _dataSource.AddRange(folders);
    }
    /// <summary>
    /// Builds _dataSource afresh: one Folder item per hierarchy folder, each followed by its stores
    /// as Store items whose ParentId is that folder's Id. A null hierarchy leaves the previous
    /// _dataSource in place.
    /// </summary>
    private void PrepareTreeDataSource()
    {
        if (this.StoreHierarchy is not null)
        {
            this._dataSource = new List<TreeDataItem>();
            if (this.StoreHierarchy.HierarchyFolders is not null)
            {
                this.StoreHierarchy.HierarchyFolders.ForEach(x =>
                {
                    var folder = new TreeDataItem
                    {
                        Id = x.StoreHierarchyFolderId,
                        Name = x.Name,
                        ObjectType = ObjectType.Folder,
                        ParentId = x.ParentId
                    };
                    _dataSource.Add(folder);
                    if (x.Stores is not null)
                    {
                        x.Stores.ForEach(y =>
                        {
                            var store = new TreeDataItem
                            {
                                Id = y.StoreKey,
                                Name = y.Alias,
                                ObjectType = ObjectType.Store,
                                ParentId = folder.Id
                            };
                            _dataSource.Add(store);
                        });
                    }
                });
            }
        }
        RemoveEmptyFolders();
        // Should we clear out previously selected items?
        if (!PreserveSelected && _needRender)
        {
            // This runs while _needRender is still set, before RenderTreeView clears it, so a
            // changed hierarchy empties the selection unless PreserveSelected is true.
            SelectedItems.Clear();
        }

    }
    /// <summary>
    /// Items must have distinct GetUniqueKey values, because ToDictionary throws on duplicates.
    /// </summary>
    private async Task RenderTreeView()
    {
        if (_dataSource is null)
        {
            return;
        }
        if (!_needRender)
        {
            return;
        }
        var dict = _dataSource.Select(x => new JSTreeItem
        {
            Id = x.GetUniqueKey(),
            ParentId = x.ParentId,
            Name = x.Name,
            ObjectType = x.ObjectType,
            Expanded = IsExpanded

        }).ToDictionary(x => x.Id, y => y);
        // Selected items whose key is not in the current data source are skipped.
        SelectedItems.ForEach(x =>
        {

            // Mark the SelectedItems as `selected` when rendering the JS.
            if (dict.TryGetValue(x.GetUniqueKey(), out var item))
            {
                item.Selected = true;
            }
        });
        var treeItems = dict.Select(x => x.Value).ToList();
        await jsRuntime.InvokeVoidAsync("renderTreeViewPlain", _key.ToString(), treeItems);
        // Reached only after the JavaScript call completes; if that call throws, the flag stays
        // set.
        _needRender = false;
    }
}
