namespace Lib_Common.Shared.Model.Item;

public class Item { }
public class ItemCategory { }
