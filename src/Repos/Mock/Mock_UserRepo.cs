/*
 * Implements IUserRepo over the shared UsersStore.Users list, changing it in place and returning
 * results after fixed delays. Lock and reactivate find the user by Id and set UserStatus on the
 * stored object, while SaveUserAsync swaps the stored entry for the given one. Because UsersStore
 * is injected, changes made here are seen by other classes that receive the same store instance.
 */
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Identity.Dto;
using System.Diagnostics.CodeAnalysis;

namespace App_ConsoleDx.Repos.Mock
{
    [ExcludeFromCodeCoverage]
    public class Mock_UserRepo : IUserRepo
    {
        private readonly UsersStore _usersStore;
        public Mock_UserRepo(UsersStore usersStore)
        {
            _usersStore = usersStore;
        }
        public async Task<UserDTO> CreateUserAsync(UserDTO user)
        {
            // The given object is added as is without an Id check, so adding an Id already present
            // leaves two entries and later lookups return the first.
            _usersStore.Users.Add(user);

            return await Task.Delay(250)
                .ContinueWith(x => user);
        }

        public async Task<bool> DeleteUserAsync(UserDTO user)
        {
            // First throws InvalidOperationException when no stored user has this Id, so the user
            // must exist; the stored instance, not the argument, is what gets removed.
            var usr = _usersStore.Users
                .Where(y => y.Id == user.Id)
                .First();

            _usersStore.Users.Remove(usr);

            return await Task.Delay(100)
                .ContinueWith(x => true);
        }

        public Task<string> PostImageAsync(byte[] bytes, string id)
        {
            throw new NotImplementedException();
        }

        public async Task<UserDTO?> GetUserByIdAsync(string id)
        {
            return await Task.Delay(250)
                .ContinueWith(x => _usersStore.Users.Where(y => y.Id == id).FirstOrDefault());
        }

        public async Task<List<UserDTO?>> GetUsersAsync()
        {
            // Sorts by "FirstName LastName", so "Ann Lee" comes before "Ann Zed" and both before
            // "Bob Ash".
            return await Task.Delay(1000)
                .ContinueWith(x => _usersStore.Users.OrderBy(y => y.FirstName + " " + y.LastName).ToList());
        }

        public async Task<UserDTO> LockUserAsync(UserDTO user)
        {
            var us = _usersStore.Users
                .Where(y => y.Id == user.Id)
                .First();

            // Sets the status on the stored object, so the returned value and the list entry are
            // the same instance.
            us.UserStatus = UserStatus.Locked;

            return await Task.Delay(100)
                .ContinueWith(x => us);
        }

        public async Task<UserDTO> ReactivateUserAsync(UserDTO user)
        {
            var us = _usersStore.Users
                .Where(y => y.Id == user.Id)
                .First();

            us.UserStatus = UserStatus.Active;

            return await Task.Delay(150)
                .ContinueWith(x => us);
        }

        public async Task<bool> SaveUserAsync(UserDTO user)
        {
            if (user is null)
            {
                return false;
            }

            // FindIndex gives -1 when no entry has this Id; that case returns false at once, with
            // no delay and no change.
            var index = _usersStore.Users
                .FindIndex(x => x.Id == user.Id);

            if (index == -1)
            {
                return false;
            }

            // Replaces the whole entry, so values absent from the argument are not kept from the
            // old entry.
            _usersStore.Users[index] = user;

            return await Task.Delay(250)
                .ContinueWith(x => true);
        }

        public async Task<bool> SendInviteAsync(UserDTO user)
        {
            if (user is null)
            {
                return false;
            }

            // Completes immediately with true for any non-null user; nothing in the store changes.
            return await Task
                .FromResult(true)
                .ConfigureAwait(false);
        }
    }
}
