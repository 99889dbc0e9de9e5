/*
 * Serves store hierarchies from the shared in-memory StoreHierarchyStore list, and each operation
 * awaits a fixed Task.Delay to imitate backend latency before returning its result.
 */
using System.Diagnostics.CodeAnalysis;

using Lib_Common.Shared.Dto;

using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;


namespace App_ConsoleDx.Repos.Mock;

[ExcludeFromCodeCoverage]
public class Mock_StoreHierarchyRepo : IStoreHierarchyRepo {
  private readonly StoreHierarchyStore    _store;
  public           Mock_StoreHierarchyRepo(StoreHierarchyStore store) { _store = store; }

  /// <summary>
  /// The entry is added before the delay, so other readers of the store see it while this call is
  /// still pending.
  /// </summary>
  public async Task<StoreHierarchyDTO>       CreateStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy) {
    _store.StoreHierarchies.Add(storeHierarchy);

    return await Task.Delay(150)
                     .ContinueWith(x => storeHierarchy);
  }

  /// <summary>
  /// Removal happens only after the delay, and the result is false when no equal entry was in the
  /// list.
  /// </summary>
  public async Task<bool>                     DeleteStoreHierarchyAsync(StoreHierarchyDTO storeHierarchy) {
    return await Task.Delay(150)
                     .ContinueWith(x => _store.StoreHierarchies.Remove(storeHierarchy));
  }

  public async Task<List<StoreHierarchyDTO>>  GetStoreHierarchiesAsync() {
    return await Task.Delay(500)
                     .ContinueWith(x => _store.StoreHierarchies.OrderBy(y => y.Name)
                                              .ToList());
  }

  /// <summary>
  /// A null argument or an unknown StoreHierarchyId returns false at once, without the delay, while
  /// a match is replaced at its existing list position.
  /// </summary>
  public async Task<bool>                     SaveStoreHierarchyAsync(StoreHierarchyDTO? storeHierarchy) {
    if (storeHierarchy is null) {
      return false;
    }

    var idx = _store.StoreHierarchies.FindIndex(x => x.StoreHierarchyId == storeHierarchy.StoreHierarchyId);

    if (idx == -1) {
      return false;
    }

    _store.StoreHierarchies[idx] = storeHierarchy;

    return await Task.Delay(200)
                     .ContinueWith(x => true);
  }
}
