// Stand-in for DevExpress Blazor: DxTreeView, nested lists of its flat Data (linked by the mapped keys) whose nodes open or navigate.
using System.Collections;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;

namespace DevExpress.Blazor;

/// <summary>The names of the item fields that give a node's key, parent key, text, icon and link.</summary>
public class DxTreeViewDataMapping : DxPart
{
    [Parameter] public string? Key { get; set; }
    /// <summary>
    /// Only flat data linked by Key and ParentKey is mapped. DevExpress mappings can also name a
    /// Children field for nested data, which has no parameter here.
    /// </summary>
    [Parameter] public string? ParentKey { get; set; }
    [Parameter] public string? Text { get; set; }
    [Parameter] public string? IconUrl { get; set; }
    [Parameter] public string? IconCssClass { get; set; }
    [Parameter] public string? NavigateUrl { get; set; }
}

public class DxTreeView : ComponentBase
{
    [Parameter] public IEnumerable? Data { get; set; }
    /// <summary>
    /// AllowSelectNodes is never read. Nodes only expand or navigate; this stub offers no node
    /// selection as DevExpress does.
    /// </summary>
    [Parameter] public bool AllowSelectNodes { get; set; }
    [Parameter] public string? CssClass { get; set; }
    [Parameter] public RenderFragment? DataMappings { get; set; }

    readonly HashSet<object> _expanded = new();
    DxTreeViewDataMapping _map = new();
    List<object> _items = new();

    protected override void BuildRenderTree(RenderTreeBuilder b)
    {
        _map = Dx.Parts<DxTreeViewDataMapping>(DataMappings).FirstOrDefault() ?? new();
        _items = Dx.Items(Data);
        var keys = _items.Select(i => Dx.Get(i, _map.Key)).ToHashSet();
        RenderNodes(b, _items.Where(i => Dx.Get(i, _map.ParentKey) is not { } parent || !keys.Contains(parent)), $"dxbl-treeview {CssClass}");
    }

    void RenderNodes(RenderTreeBuilder b, IEnumerable<object> nodes, string css)
    {
        b.OpenElement(0, "ul");
        b.AddAttribute(1, "class", $"list-unstyled {css}");
        foreach (var node in nodes)
        {
            var key = Dx.Get(node, _map.Key);
            var children = key == null ? new List<object>() : _items.Where(i => Equals(Dx.Get(i, _map.ParentKey), key)).ToList();
            var url = Dx.Get(node, _map.NavigateUrl) as string;
            RenderFragment content = c =>
            {
                if (Dx.Get(node, _map.IconUrl) is string iconUrl && iconUrl != "") c.AddMarkupContent(0, $"<img src=\"{iconUrl}\" alt=\"\" style=\"width:1.25rem\">");
                if (Dx.Get(node, _map.IconCssClass) is string iconCss && iconCss != "") c.AddMarkupContent(1, $"<span class=\"{iconCss}\"></span>");
                c.AddContent(2, Dx.Text(node, _map.Text));
                if (children.Count > 0) c.AddContent(3, _expanded.Contains(key!) ? " ▾" : " ▸");
            };
            b.OpenElement(2, "li");
            if (!string.IsNullOrEmpty(url))
            {
                b.OpenComponent<NavLink>(3);
                b.AddAttribute(4, "href", url);
                b.AddAttribute(5, "class", "nav-link d-flex align-items-center gap-2");
                b.AddAttribute(6, "ChildContent", content);
                if (children.Count > 0) b.AddAttribute(7, "onclick", EventCallback.Factory.Create(this, () => { if (!_expanded.Remove(key!)) _expanded.Add(key!); }));
                b.CloseComponent();
            }
            else
            {
                b.OpenElement(7, "a");
                b.AddAttribute(8, "href", "");
                b.AddAttribute(9, "class", "nav-link d-flex align-items-center gap-2");
                b.AddAttribute(10, "onclick", EventCallback.Factory.Create(this, () => { if (!_expanded.Remove(key!)) _expanded.Add(key!); }));
                b.AddEventPreventDefaultAttribute(11, "onclick", true);
                b.AddContent(12, content);
                b.CloseElement();
            }
            if (key != null && _expanded.Contains(key)) RenderNodes(b, children, "ps-3");
            b.CloseElement();
        }
        b.CloseElement();
    }
}
