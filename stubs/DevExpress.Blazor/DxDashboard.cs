// Stand-in for DevExpress Blazor (Dashboard): the dashboard engine is not rebuilt; DxDashboard is a plain box naming its dashboard and mode.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using DevExpress.DashboardWeb;

namespace DevExpress.DashboardBlazor
{
    public class DxDashboard : ComponentBase
    {
        [Parameter] public string? Endpoint { get; set; }
        [Parameter] public WorkingMode WorkingMode { get; set; }
        [Parameter] public EventCallback<WorkingMode> WorkingModeChanged { get; set; }
        [Parameter] public string? DashboardId { get; set; }
        [Parameter] public EventCallback<string> DashboardIdChanged { get; set; }
        [Parameter] public RenderFragment? ChildContent { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public IDictionary<string, object>? Attributes { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddMultipleAttributes(1, Attributes);
            b.AddAttribute(2, "class", "dx-dashboard border rounded p-3");
            b.AddContent(3, $"Dashboard \"{DashboardId}\" ({WorkingMode} mode): the dashboard engine is not part of this build.");
            b.AddContent(4, ChildContent);
            b.CloseElement();
        }
    }

    /// <summary>Names a script customization of the dashboard; without the engine no scripts load, so it shows and raises nothing.</summary>
    public class DxJSCustomization : ComponentBase
    {
        [Parameter] public string? Identifier { get; set; }
        [Parameter] public EventCallback<ScriptsLoadingEventArgs> OnScriptsLoading { get; set; }
    }

    public class ScriptsLoadingEventArgs
    {
        public List<string> Scripts { get; } = new();
    }
}

namespace DevExpress.DashboardWeb
{
    public enum WorkingMode { Viewer, Designer }
}
