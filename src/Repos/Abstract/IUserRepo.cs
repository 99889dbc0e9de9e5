using Lib_Common.Identity.Dto;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace App_ConsoleDx.Repos.Abstract
{
    /// <summary>
    /// Provides data layer methods to work with users
    /// </summary>
    public interface IUserRepo
    {
        /// <summary>
        /// Post an image to the server (for Avatar field)
        /// </summary>
        /// <param name="bytes">The image content in bytes format</param>
        /// <param name="id">The unique ID of the driver object requested.</param>
        /// <returns>String: Returns the attachment ID, or an empty string if it failed.</returns>
        Task<string> PostImageAsync(byte[] bytes, string id);

        /// <summary>
        /// Gets all user records
        /// </summary>
        /// <returns><see cref="UserDTO">List of user containers</see></returns>
        Task<List<UserDTO>> GetUsersAsync();

        /// <summary>
        /// Gets all user records
        /// </summary>
        /// <returns><see cref="UserDTO">UserDTO</see></returns>
        Task<UserDTO> GetUserByIdAsync(string id);

        /// <summary>
        /// Creates a new user record in the database
        /// </summary>
        /// <param name="user"><see cref="UserDTO">UserDTO</see></param>
        /// <returns><see cref="UserDTO">UserDTO</see></returns>
        Task<UserDTO> CreateUserAsync(UserDTO user);
        /// <summary>
        /// Saves changes to an existing user and returns true when the save succeeded.
        /// </summary>
        Task<bool> SaveUserAsync(UserDTO user);
        /// <summary>
        /// Locks the user account and returns the updated user record.
        /// </summary>
        Task<UserDTO> LockUserAsync(UserDTO user);
        /// <summary>
        /// Reactivates a locked user and returns the updated user record.
        /// </summary>
        Task<UserDTO> ReactivateUserAsync(UserDTO user);
        /// <summary>
        /// Deletes the user and returns true when the delete succeeded.
        /// </summary>
        Task<bool> DeleteUserAsync(UserDTO user);

        /// <summary>
        /// Sends an invitation via email
        /// </summary>
        /// <param name="user">UserDTO</param>
        /// <returns>Bool</returns>
        Task<bool> SendInviteAsync(UserDTO user);
    }
}
