namespace App_ConsoleDx.Models;

using System.Collections.Generic;

/// <summary>
/// Nested item for TreeView
/// </summary>
public class TreeViewNestedItem : KeyedItem<string>
{
    /// <summary>
    /// Whether the node starts open in the tree.
    /// </summary>
    public bool Expanded { get; set; }
    public List<TreeViewNestedItem> Items { get; set; } = new List<TreeViewNestedItem>();
}
