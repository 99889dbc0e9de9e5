/*
 * Builds a small sample menu in memory: three active item categories (86, 88 and 89) in store menu
 * group 1001, each holding a few items, with English (en-US) and Spanish (es-MX) names for every
 * category and item. The constructor calls the static builder once, so each instance owns its own
 * list and objects and edits in one store never show in another. ItemCategories hands out that
 * list directly and can replace it. The ids tie everything together: each item repeats its
 * category's ItemCategoryId, and each localized name repeats the NameId of the category or item it
 * belongs to.
 */
using Lib_Common.Shared.Model.Item;
using Lib_Common.Shared.Model.Localization;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock.Store;

/// <summary>
/// Coverage tools skip this class because it only holds hand-written sample data.
/// </summary>
[ExcludeFromCodeCoverage]
public class ItemCategoryStore
{
    /// <summary>
    /// The empty list made here is replaced at once by the constructor, so its only effect is that
    /// the field is never null before that point.
    /// </summary>
    private List<ItemCategory> _itemCategories = new ();

    public ItemCategoryStore()
    {
        // The builder returns brand new objects on each call, so every store starts from the same
        // data but shares none of it.
        _itemCategories = GetItemCategories();
    }

    /// <summary>
    /// Each category is written out in full with object initializers, so all the values can be read
    /// straight from the code. The comment above each block gives that category's ItemCategoryId.
    /// </summary>
    private static List<ItemCategory> GetItemCategories()
    {
        // 86
        var itemCategory1 = new ItemCategory
        {
            IsActive = true,
            ItemCategoryId = 86,
            Items = new List<Item>
            {
                new()
                {
                    // An item's ItemCategoryId must match its category's, here 86. Its two names
                    // carry the item's own NameId, for example 12641. Moving an item to another
                    // category means changing this value as well.
                    ItemCategoryId = 86,
                    ItemId = 441,
                    NameId = 12641,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12641, CultureCode = "en-US", Name = "Pizza" },
                        new() { NameId = 12641, CultureCode = "es-MX", Name = "Pizza" }
                    }
                },
                new()
                {
                    ItemCategoryId = 86,
                    ItemId = 442,
                    NameId = 12643,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12643, CultureCode = "en-US", Name = "Cheese Pizza" },
                        new() { NameId = 12643, CultureCode = "es-MX", Name = "Pizza de queso" }
                    }
                },
                new()
                {
                    ItemCategoryId = 86,
                    ItemId = 443,
                    NameId = 12645,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12645, CultureCode = "en-US", Name = "Pepperoni Pizza" },
                        new() { NameId = 12645, CultureCode = "es-MX", Name = "Pizza de peperoni" }
                    }
                },
                new()
                {
                    ItemCategoryId = 86,
                    ItemId = 444,
                    NameId = 12647,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12647, CultureCode = "en-US", Name = "Chicken Garlic" },
                        new() { NameId = 12647, CultureCode = "es-MX", Name = "Ajo De Pollo" }
                    }
                }
            },
            NameId = 12619,
            StoreMenuGroupId = 1001,
            Names = new List<LocalizedName>
            {
                new() { NameId = 12619, CultureCode = "en-US", Name = "Pizza 2" },
                new() { NameId = 12619, CultureCode = "es-MX", Name = "Pizza" }
            }
        };

        // 88
        var itemCategory2 = new ItemCategory
        {
            IsActive = true,
            ItemCategoryId = 88,
            Items = new List<Item>
            {
                new()
                {
                    // The same pattern for category 88: ItemCategoryId 88 on each item, and names
                    // keyed by the item's NameId (12671, 12673).
                    ItemCategoryId = 88,
                    ItemId = 456,
                    NameId = 12671,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12671, CultureCode = "en-US", Name = "Chef Salad" },
                        new() { NameId = 12671, CultureCode = "es-MX", Name = "Chef Salad" }
                    }
                },
                new()
                {
                    ItemCategoryId = 88,
                    ItemId = 457,
                    NameId = 12673,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12673, CultureCode = "en-US", Name = "Nada Chicken Salad" },
                        new() { NameId = 12673, CultureCode = "es-MX", Name = "Nada Chicken Salad" }
                    }
                }
            },
            NameId = 12621,
            StoreMenuGroupId = 1001,
            Names = new List<LocalizedName>
            {
                new() { NameId = 12621, CultureCode = "en-US", Name = "Salad & Soup" },
                new() { NameId = 12621, CultureCode = "es-MX", Name = "Salad & Soup" }
            }
        };

        // 89
        var itemCategory3 = new ItemCategory
        {
            IsActive = true,
            ItemCategoryId = 89,
            Items = new List<Item>
            {
                new()
                {
                    // Category 89 holds items 475 and 478. The ItemIds here are not consecutive,
                    // so code should look items up by id and not by position.
                    ItemCategoryId = 89,
                    ItemId = 475,
                    NameId = 12715,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12715, CultureCode = "en-US", Name = "Lipton Ice Tea" },
                        new() { NameId = 12715, CultureCode = "es-MX", Name = "Té helado lipton" }
                    }
                },
                new()
                {
                    ItemCategoryId = 89,
                    ItemId = 478,
                    NameId = 12721,
                    Names = new List<LocalizedName>
                    {
                        new() { NameId = 12721, CultureCode = "en-US", Name = "Diet Pepsi" },
                        new() { NameId = 12721, CultureCode = "es-MX", Name = "Pepsi dietética" }
                    }
                }
            },
            NameId = 12622,
            StoreMenuGroupId = 1001,
            Names = new List<LocalizedName>
            {
                new() { NameId = 12622, CultureCode = "en-US", Name = "Beverage" },
                new() { NameId = 12622, CultureCode = "es-MX", Name = "Beverage" }
            }
        };

        // The list keeps the order 86, 88, 89, which is the order callers see when they go through
        // ItemCategories.
        return new List<ItemCategory> { itemCategory1, itemCategory2, itemCategory3 };
    }

    /// <summary>
    /// The getter returns the stored list itself, not a copy, so callers can add or remove
    /// categories in place. The setter swaps in whatever list it is given, and that includes null,
    /// which the getter will then return.
    /// </summary>
    public List<ItemCategory> ItemCategories { get => _itemCategories; set => _itemCategories = value; }
}
