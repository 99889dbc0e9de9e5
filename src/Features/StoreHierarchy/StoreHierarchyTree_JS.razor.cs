/*
 * Hosts the store hierarchy editor: an empty div that the script renderTreeViewHierEdit fills, a
 * folder dialog component, and the tree's styles. After the first render it draws the tree and
 * then registers a DotNetObjectReference with script. The tree uses that reference to call
 * EditFolderName, AddNewFolder and DeleteFolderConfirm, and Dispose releases it. Folder edits and
 * additions go through the captured dialog; deletions go through a confirmation box and the script
 * deleteFolder. GetTreeItemsAsync reads the edited tree back from script.
 */
using App_ConsoleDx.Components.Abstract;
using App_ConsoleDx.Models;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;

namespace App_ConsoleDx.Features.StoreHierarchy
{
    [Authorize]
    public class StoreHierarchyTree_JS : LocalizedComponent, IDisposable
    {
        /// <summary>
        /// This markup is added last in the render tree; it hides the a-tree-focus-btn icons on
        /// every node except the focused one and shows a move cursor on draggable items.
        /// </summary>
        private const string TreeStyle = @"<style>

    li.dx-treeview-node > div > div > div > div > i.dx-icon.a-tree-focus-btn {
        cursor: pointer !important;
    }

    li.dx-treeview-node > div > div > div > i {
        vertical-align: middle;
    }

    li.dx-treeview-node > div > div > div > div.float-end {
        margin-left: .2rem;
        margin-right: .2rem;
    }

    li.dx-treeview-node:not(.dx-state-focused) > div > div > div > div > i.a-tree-focus-btn {
        display: none;
    }

    div.a-hier-draggable {
        cursor: move;
    }

    .p04rem {
        padding: .4rem;
    }
</style>";

        [Parameter]
        public List<TreeDataItem> DataSource { get; set; }

        [Inject]
        private IJSRuntime jsRuntime { get; set; }

        [CascadingParameter(Name = "StoreHierarchyComponent")]
        public StoreHierarchy StoreHierarchy { get; set; }

        [Inject]
        private AppStateService appState { get; set; }
        
        [Inject]
        private IStoreRepo _storeRepo { get; set; }

        /// <summary>
        /// Each instance gets its own id for the container element that the tree script draws into.
        /// </summary>
        private Guid _key = Guid.NewGuid();

        private DotNetObjectReference<StoreHierarchyTree_JS> _objRef;

        private StoreHierarchyAddNewSubFolder_JS _addNewFolderDialog;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", _key);
            builder.AddAttribute(2, "class", "chi-500-fixed card p04rem");
            builder.CloseElement();
            builder.OpenComponent<StoreHierarchyAddNewSubFolder_JS>(3);
            // Passes this component to the dialog so the dialog can reach back to the tree; the
            // captured reference is what the JSInvokable methods use to open it.
            builder.AddAttribute(4, "StoreHierarchyTree", this);
            builder.AddComponentReferenceCapture(5, value => _addNewFolderDialog = (StoreHierarchyAddNewSubFolder_JS)value);
            builder.CloseComponent();
            builder.AddMarkupContent(6, TreeStyle);
        }

        public async Task<List<TreeDataItem>> GetTreeItemsAsync()
        {
            // Store nodes were sent to script with ids from GetUniqueKey; here their ids are
            // mapped back with TreeHelper.GetStoreKeyFromTreeKey, while other nodes keep the id
            // the script returned.
            List<TreeDataItem> items = await jsRuntime.InvokeAsync<List<TreeDataItem>>("getTreeItems");
            items.ForEach(x =>
            {
                if (x.ObjectType == ObjectType.Store)
                {
                    x.Id = TreeHelper.GetStoreKeyFromTreeKey(x.Id);
                }
            });
            return items;
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            if (firstRender)
            {
                // The tree is drawn before the reference is registered, and the reference is
                // created only once, on the first render.
                await RenderTreeView();
                _objRef = DotNetObjectReference.Create(this);
                await jsRuntime.InvokeVoidAsync("App.setBlazorHierarhyEditorReference", _objRef);
            }
        }

        public void Dispose()
        {
            _objRef?.Dispose();
        }

        private async Task RenderTreeView()
        {
            if (DataSource == null)
            {
                return;
            }
            // Every node is sent collapsed, and store nodes are keyed by GetUniqueKey rather than
            // their raw Id.
            var items = DataSource.Select(x => new JSTreeItem()
            {
                Id = x.GetUniqueKey(),
                ParentId = x.ParentId,
                Name = x.Name,
                ObjectType = x.ObjectType,
                Expanded = false
            }).ToList();
            await jsRuntime.InvokeVoidAsync("renderTreeViewHierEdit", _key.ToString(), items);
        }

        [JSInvokable]
        public void EditFolderName(string data)
        {
            // The script sends a JSON object carrying the node's Id and Name.
            var payload = JsonConvert.DeserializeObject<KeyedItem<string>>(data);
            // The dialog opens in edit mode for the existing folder; ParentId is left null.
            var nodeData = new TreeDataItem() { Id = payload.Id, Name = payload.Name, ParentId = null, ObjectType = ObjectType.Folder };
            _addNewFolderDialog.EditDlg(nodeData, null);
        }

        [JSInvokable]
        public void AddNewFolder(string data)
        {
            var payload = JsonConvert.DeserializeObject<KeyedItem<string>>(data);
            // The new folder takes its id from the cascading StoreHierarchy component and becomes
            // a child of the node the script reported; it starts with an empty name.
            var id = StoreHierarchy.GetNewFolderId();
            var nodeData = new TreeDataItem() { Id = id.ToString(), Name = string.Empty, ParentId = payload.Id, ObjectType = ObjectType.Folder };
            _addNewFolderDialog.OpenDlg(nodeData, null);
        }

        [JSInvokable]
        public void DeleteFolderConfirm(string data)
        {
            var payload = JsonConvert.DeserializeObject<KeyedItem<string>>(data);
            // Yes runs DeleteFolderAsync with the reported id; No is the primary button and does
            // nothing.
            AppState.MainLayout.MessageBox("Confirmation", ResourceLocalizer["StoreHier_DeleteFolderConfirm"], new()
            { new() { Caption = ResourceLocalizer["Yes"], IsPrimary = false, Callback = EventCallback.Factory.Create(this, async (object x) => await DeleteFolderAsync(payload.Id)) },
              new() { Caption = ResourceLocalizer["No"], IsPrimary = true, Callback = EventCallback.Empty }}, true);
        }

        private async Task DeleteFolderAsync(string id)
        {
            try
            {
                // StateHasChanged makes the progress flag visible before the script call is
                // awaited.
                appState.InProgress = true;
                StateHasChanged();
                await jsRuntime.InvokeVoidAsync("deleteFolder", id);
            }
            catch
            {
                throw; 
            }
            finally
            {
                // The flag is reset in finally so it clears even when the script call throws; the
                // exception itself still propagates to the caller.
                appState.InProgress = false;
            }
        }
    }
}
