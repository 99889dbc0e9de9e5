/*
 * Keeps user-to-store assignments in the in-memory UserStoresStore, where each UserStoresDTO holds
 * one user's list of store keys. GetStoreUsersAsync inverts that data to find every user assigned
 * to one store, and GetUserStoresAsync returns one user's entry. SaveStoreUsersAsync walks the
 * users from IUserRepo and adds or removes a store key so that, among those users, only the
 * requested ones hold it, while SaveUserStoresAsync appends or replaces a whole entry.
 */
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Shared.Dto;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_UserStoresRepo : IUserStoresRepo
    {
        private readonly UserStoresStore _userStores;
        private readonly IUserRepo _userRepo;
        public Mock_UserStoresRepo(UserStoresStore userStores, IUserRepo userRepo)
        {
            _userStores = userStores;
            _userRepo = userRepo;
        }

        public async Task<StoreUsersDTO?> GetStoreUsersAsync(StoreDTO store)
        {
            // A set, so a user whose list names the key more than once is still reported once;
            // stores [K, K] for user U give users [U].
            var storeUserIds = new HashSet<string>();

            _userStores.UserStores
                .ForEach(x => 
                    x.Stores.Where(s => s == store.StoreKey)
                        .ToList()
                        .ForEach(y =>
                        { 
                            if (!storeUserIds.Contains(x.UserId))
                            {
                                storeUserIds.Add(x.UserId);
                            }
                        }));

            return await Task.Delay(200)
                .ContinueWith(x => new StoreUsersDTO()
                {
                    StoreKey = store.StoreKey,
                    Users = storeUserIds.ToList()
                });
        }

        public async Task<UserStoresDTO?> GetUserStoresAsync(User user)
        {
            // Returns the first entry whose UserId matches, or null when the user has no entry.
            return await Task.Delay(250)
                .ContinueWith(x => 
                    _userStores.UserStores.Where(y => y.UserId == user.Id)
                        .FirstOrDefault());
        }

        public async Task<bool> SaveStoreUsersAsync(StoreUsersDTO storeUsers)
        {
            if (storeUsers is null)
            {
                return false;
            }

            var storeKey = storeUsers.StoreKey;
            // Hashing the requested ids makes each membership test in the loop below a
            // constant-time lookup.
            var usersHash = storeUsers.Users.ToHashSet();
            // Only users this repo returns are reconciled; a requested id with no matching user
            // gets no assignment.
            var users = await _userRepo.GetUsersAsync();

            users
                .ForEach(a =>
                {
                    var us = _userStores.UserStores.Where(y => y.UserId == a.Id).FirstOrDefault();

                    // A user without an entry gets a new one appended, whether or not the store
                    // key ends up added to it.
                    if (us is null)
                    {
                        us = new UserStoresDTO()
                        {
                            UserId = a.Id
                        };
                        _userStores.UserStores.Add(us);
                    }

                    // Position of the first occurrence of the key: a user holding it but not
                    // requested loses it, a user lacking it but requested gains it, and every
                    // other user is left as is; a key listed twice loses only its first
                    // occurrence.
                    var index = us.Stores.FindIndex(b => b == storeKey);

                    if (index != -1)
                    {
                        if (!usersHash.Contains(a.Id))
                        {
                            us.Stores.RemoveAt(index);
                        }
                    }

                    // index keeps its earlier value after RemoveAt, so a user who just lost the
                    // key is not given it back here.
                    if (index == -1)
                    {
                        if (usersHash.Contains(a.Id))
                        {
                            us.Stores.Add(storeKey);
                        }
                    }
                });

            // The reply is true for any non-null request, since no step reports a failure.
            return await Task.Delay(100)
                .ContinueWith(x => true);
        }

        public async Task<bool> SaveUserStoresAsync(UserStoresDTO userStores)
        {
            if (userStores is null)
            {
                return false;
            }

            var index = _userStores.UserStores
                .FindIndex(x => x.UserId == userStores.UserId);

            // A user not yet present is appended; otherwise the stored entry is replaced by the
            // given object as a whole, with no merging of store lists.
            if (index == -1)
            {
                _userStores.UserStores.Add(userStores);

                return await Task.Delay(350)
                    .ContinueWith(x => true);
            }

            _userStores.UserStores[index] = userStores;

            return await Task.Delay(100)
                .ContinueWith(x => true);
        }
    }
}
