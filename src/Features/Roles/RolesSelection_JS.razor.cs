/*
 * Shows a permission-selection tree that the script renderTreeViewPlain draws into an empty div,
 * identified by a Guid unique to each instance. The tree is drawn after the first render, and
 * again when a new DataSource reference arrives; _needRender and _hasRendered control both paths.
 * Selection changes come back through the shared TreeViewSelectedItemsService event. The component
 * subscribes to it on initialization and unsubscribes on Dispose, copies the chosen permissions
 * into SelectedItems and raises SelectedItemsChanged.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;

namespace App_ConsoleDx.Features.Roles
{
    [Authorize]
    public class RolesSelection_JS : ComponentBase, IDisposable
    {
        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        [Inject]
        private TreeViewSelectedItemsService treeViewSelectedItemsService { get; set; }

        [Parameter]
        public List<TreeDataItem> DataSource
        {
            get => _dataSource;
            // Only a different list reference marks the tree for redraw; adding items to the same
            // list instance does not set _needRender.
            set
            {
                if (value == _dataSource)
                {
                    return;
                }
                _dataSource = value;
                _needRender = true;
            }
        }

        [Parameter]
        public List<TreeDataItem> SelectedItems { get; set; }

        [Parameter]
        public EventCallback<List<TreeDataItem>> SelectedItemsChanged { get; set; }

        private List<TreeDataItem> _dataSource { get; set; } = new();

        /// <summary>
        /// Each instance gets its own key, so several trees on one page have distinct element ids
        /// and can recognise their own selection events.
        /// </summary>
        private Guid _key = Guid.NewGuid();

        private bool _needRender = false;

        private bool _hasRendered = false;

        public void Dispose()
        {
            SelectedChangedUnsubscribe();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Only an empty container is rendered; script fills it, finding it by this id.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", _key);
            builder.AddAttribute(2, "class", "menu-items-list overflow-y-auto form-control cw-400 chi-400");
            builder.CloseElement();
        }

        protected override async Task OnParametersSetAsync()
        {
            // Before the first render the container is not yet in the DOM, so the first draw is
            // left to OnAfterRenderAsync.
            if (_needRender && _hasRendered)
            {
                await RenderTreeView();
            }
        }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            SelectedChangedSubscribe();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender)
            {
                _hasRendered = true;
                await RenderTreeView();
            }
        }

        private void SelectedChangedSubscribe()
        {
            treeViewSelectedItemsService.SelectedChangedEventHandler += OnSelectedItemsChanged;
        }

        private void SelectedChangedUnsubscribe()
        {
            treeViewSelectedItemsService.SelectedChangedEventHandler -= OnSelectedItemsChanged;
        }

        private async void OnSelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
            // The service event fires for every tree view; events whose TreeView key is not this
            // instance's Guid are ignored.
            if (e.Payload.TreeView != _key.ToString())
            {
                return;
            }
            // The bound list is refilled in place with only the non-null Permission items, copying
            // Id, Name and ObjectType; ParentId is not carried over.
            SelectedItems.Clear();
            SelectedItems.AddRange(e.Payload.Items.Where(x => x != null && x.ObjectType == ObjectType.Permission).Select(x => new TreeDataItem()
            {
                Id = x.Id,
                Name = x.Name,
                ObjectType = x.ObjectType
            }).ToList());
            await SelectedItemsChanged.InvokeAsync(SelectedItems);
        }

        private async Task RenderTreeView()
        {
            if (_dataSource == null)
            {
                return;
            }
            if (!_needRender)
            {
                return;
            }
            // Ids in DataSource must be unique, because ToDictionary throws on a repeated key.
            var dict = _dataSource.Select(x => new JSTreeItem()
            {
                Id = x.Id,
                ParentId = x.ParentId,
                Name = x.Name,
                ObjectType = x.ObjectType
            }).ToDictionary(x => x.Id, y => y);

            // Marks the items that are already selected; a selected Id missing from the data is
            // skipped. For data A, B, C and selection B, Z, only B is sent as selected.
            SelectedItems.ForEach(x =>
            {
                if (dict.TryGetValue(x.Id, out JSTreeItem val))
                {
                    val.Selected = true;
                }
            });

            var itemsToRender = dict.Where(x => x.Value != null).Select(x => x.Value).ToList();

            await jsRuntime.InvokeVoidAsync("renderTreeViewPlain", _key.ToString(), itemsToRender); 
            // The flag is cleared only after the script call returns, so a failed call leaves it
            // set and the next parameter update tries again.
            _needRender = false; 
        }
    }
}
