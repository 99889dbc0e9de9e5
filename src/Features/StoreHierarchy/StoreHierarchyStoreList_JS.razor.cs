/*
 * Renders an empty div with a fixed GUID id as the host for a store list drawn by the JavaScript
 * function renderStoreListHierEdit. The list is handed to JavaScript after the first render, and
 * again whenever the parent passes a different collection instance.
 */
using DevExpress.Blazor;
using Lib_Common.Shared.Dto;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using System.Collections.ObjectModel;

namespace App_ConsoleDx.Features.StoreHierarchy
{
    [Authorize]
    public class StoreHierarchyStoreList_JS : ComponentBase
    {
        [Inject] private IJSRuntime jsRuntime { get; set; }

        private ObservableCollection<StoreDTO> _dataSource { get; set; }

        /// <summary>
        /// Created once per component instance, so every JavaScript call targets the same element.
        /// </summary>
        private Guid _key = Guid.NewGuid();
        private bool _needRender;


        [Parameter]
        public ObservableCollection<StoreDTO> DataSource
        {
            get => _dataSource;
            set
            {
                // The comparison is by reference, so adding to or removing from the same
                // ObservableCollection does not trigger a redraw; only a new instance does.
                if (value == _dataSource) return;
                _dataSource = value;
                _needRender = true;
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "id", _key);
            builder.AddAttribute(2, "class", "grd chi-500-fixed");
            // The div has no child content, so Blazor's diffing never replaces what JavaScript
            // writes inside it.
            builder.CloseElement();
        }

        protected override async Task OnParametersSetAsync()
        {
            if (_needRender)
                await RenderList();
        }
        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);
            
            if (firstRender)
                await RenderList();
        }

        private async Task RenderList()
        {
            // When the list is null, the method returns before clearing _needRender, so a later
            // parameter set or first render tries again.
            if (DataSource == null) return;

            await jsRuntime.InvokeVoidAsync("renderStoreListHierEdit", _key.ToString(), DataSource);
            
            _needRender = false;
        }
    }
}
