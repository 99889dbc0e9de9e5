/*
 * Holds in-memory sample data on which users are assigned to which stores, parsed from embedded
 * JSON with Newtonsoft. Each instance builds its own list of seven users' store lists when
 * constructed and exposes it through a read-write property. Two static properties parse fixed
 * samples on every read: one store with its users, and one user with no stores. The class is
 * excluded from code coverage.
 */
namespace App_ConsoleDx.Repos.Mock.Store;

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lib_Common.Shared.Dto;
using Newtonsoft.Json;

[ExcludeFromCodeCoverage]
public class UserStoresStore
{
    /// <summary>
    /// The constructor replaces this initial empty list straight away.
    /// </summary>
    private List<UserStoresDTO> _userStores = new List<UserStoresDTO>();

    /// <summary>
    /// The leading whitespace inside the verbatim string is valid JSON whitespace, so parsing is
    /// unaffected.
    /// </summary>
    private static readonly string _storeUsersJson = @"            {
    ""storeKey"": ""61WZ"",
    ""users"": [
        ""e171f448-d56c-4d4c-8a82-fb5e1ea70a7a"",
        ""e9628542-26f2-484c-8107-85fadae75ba2"",
        ""35fcf856-7d3e-45a8-b26a-b88ea09437e7"",
        ""a518ce8f-bef7-4dcd-a959-90766ee1e0ad"",
        ""49972352-29c3-4f42-a899-c57ad84effe7"",
        ""9fdbfeed-651b-449a-8322-ba390f0d4566"",
        ""a36e8b07-85ee-40d6-9430-7c86e990b83a""
    ]
}";


    private static readonly string _userStoresNewJson = @"            {
    ""userId"": ""a36e8b07-85ee-40d6-9430-7c86e990b83a"",
    ""stores"": []
}";

    /// <summary>
    /// Every instance gets a freshly parsed list, so edits in one instance never reach another.
    /// </summary>
    public UserStoresStore()
    {
        _userStores = GetUserStores();
    }

    /// <summary>
    /// Parses again on each read, so each call returns a new object and changes to it are not kept.
    /// </summary>
    public static StoreUsersDTO StoreUsers => JsonConvert.DeserializeObject<StoreUsersDTO>(_storeUsersJson);
    public static UserStoresDTO UserStoresNew => JsonConvert.DeserializeObject<UserStoresDTO>(_userStoresNewJson);

    /// <summary>
    /// Parses seven entries; the last has an empty store list, covering a user with no stores, and
    /// some store keys appear for more than one user.
    /// </summary>
    private static List<UserStoresDTO> GetUserStores()
    {
        var dto0 = JsonConvert.DeserializeObject<UserStoresDTO>             (@"{""userId"":""35fcf856-7d3e-45a8-b26a-b88ea09437e7"",""stores"":[""61wz"",""8415781"",""7648981"",""8185339""]}");
        var dto1 = JsonConvert.DeserializeObject<UserStoresDTO>(@"{""userId"":""739b1675-8844-49e6-a059-44366b36418c"",""stores"":[""61wz"",""4300770"",""5472112"",""4433387"",""9218176"",""9801119""]}");
        var dto2 = JsonConvert.DeserializeObject<UserStoresDTO>(@"{""userId"":""9fdbfeed-651b-449a-8322-ba390f0d4566"",""stores"":[""4255243"",""1096284"",""1373525"",""3242459"",""9624047""]}");
        var dto3 = JsonConvert.DeserializeObject<UserStoresDTO>(@"{""userId"":""1f02d83f-9449-4381-9bee-b620e0342376"",""stores"":[""3513993"",""3298610"",""3508207"",""9517119""]}");
        var dto4 = JsonConvert.DeserializeObject<UserStoresDTO>(@"{""userId"":""da4b2e8e-7201-44d2-8a8e-3ff895c8ba64"",""stores"":[""1742024"",""3242459"",""1373525"",""2529259""]}");
        var dto5 = JsonConvert.DeserializeObject<UserStoresDTO>(@"{""userId"":""005b5f97-540f-45f0-83dd-e749c23da300"",""stores"":[""1373980"",""1679913"",""1373525"",""9746779"",""1558366"",""9941208""]}");
        var dto6 = JsonConvert.DeserializeObject<UserStoresDTO>(@"{""userId"":""c8649fd9-30ad-4e72-be54-1f9a2c17b886"",""stores"":[]}");

        var userStoresList = new List<UserStoresDTO>
        {
            dto0,
            dto1,
            dto2,
            dto3,
            dto4,
            dto5,
            dto6
        };

        return userStoresList;
    }

    /// <summary>
    /// The getter returns the held list itself, so callers that change it change this store's
    /// state; the setter replaces the whole list.
    /// </summary>
    public List<UserStoresDTO> UserStores
    {
        get
        {
            return _userStores;
        }

        set
        {
            _userStores = value;
        }
    }
}
