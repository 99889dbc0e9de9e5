/*
 * Models a tree of selectable nodes. Each JSTreeItem carries Id and ParentId, a name, an
 * ObjectType, Selected and Expanded flags, and child Items that nest to any depth.
 * JSTreeViewSelectedDTO pairs a TreeView string with a list of such nodes.
 */
using App_ConsoleDx.Shared;
using System.Collections.Generic;

namespace App_ConsoleDx.Models.Misc
{

    public class JSTreeItem
    {
        public string Id { get; set; }
        public string ParentId { get; set; }

        public string Name { get; set; }

        public bool Selected { get; set; }
        // container to hold the sub elements allowed for recursion
        public List<JSTreeItem> Items { get; set; }

        public ObjectType ObjectType { get; set; }

        public bool Expanded { get; set; }
    }

    public class JSTreeViewSelectedDTO
    {
        public string TreeView { get; set; }
        public List<JSTreeItem> Items { get; set; }
    }

}
