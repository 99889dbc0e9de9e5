/*
 * Holds an item's id, object type and parent id for dragging.
 */
namespace App_ConsoleDx.Shared;

public class DraggableItem
{
    public string? Id { get; set; }
    public ObjectType DraggableItemType { get; set; }
    public string ParentId { get; set; }
}
