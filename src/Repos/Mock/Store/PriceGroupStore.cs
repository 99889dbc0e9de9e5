/*
 * Keeps an in-memory list of price groups for the client, seeded by the constructor with two
 * groups that have en-US and es-MX names. A read/write property exposes that list.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.PricePush;

namespace App_ConsoleDx.Repos.Mock.Store;

/// <summary>
/// Client side in memory Price Group store.
/// </summary>
[ExcludeFromCodeCoverage]
public class PriceGroupStore {

  #region Constructor

  /// <inheritdoc />
  public PriceGroupStore() {
    // The field initializer runs first, so its empty list is replaced here by a freshly built
    // seeded list for each instance.
    _groups = GetPriceGroups();
  }

  #endregion

  #region Price Groups

  /// <summary>
  /// Retrieves a list of default Price Groups.
  /// </summary>
  private static List<PriceGroup> GetPriceGroups() {

    // Both seeded groups set IsDefault, and each localized name repeats its group's NameId.
    PriceGroup group1 = new() {
      IsDefault = true, NameId = 12026, PriceGroupId = 11,
      Names = new List<LocalizedName>() {
        new() { NameId = 12026, CultureCode = "en-US", Name = "Regular" },
        new() { NameId = 12026, CultureCode = "es-MX", Name = "Regular" },
      }
    };

    PriceGroup group2 = new() {
      IsDefault = true, NameId = 12278, PriceGroupId = 12,
      Names = new List<LocalizedName>() {
        new() { NameId = 12278, CultureCode = "en-US", Name = "Not Regular" },
        new() { NameId = 12278, CultureCode = "es-MX", Name = "Not Regular" },
      }
    };

    return new() { group1, group2 };

  }

  private List<PriceGroup> _groups = new();

  /// <summary>
  /// Returns the live list, so callers' edits change the store; the setter can replace the seeded
  /// groups entirely.
  /// </summary>
  public List<PriceGroup> PriceGroups { get => _groups; set => _groups = value; }

  #endregion

}
