// Stand-in for the brand's back end: adding users (the users themselves are in Db.Identity.cs) and the invites sent.
using Lib_Common.Error;
using Lib_Common.Identity.Dto;

namespace ConsoleServer;

public partial class Db
{
    /// <summary>The invite mails sent: to whom, with the link back to the console.</summary>
    public readonly List<(string Email, string RedirectUrl)> SentInvites = new();

    /// <summary>Stores a new user, invited, with a new id unless one is given (null), or tells why not.</summary>
    public ErrorModelDTO? CreateUser(UserDTO user)
    {
        lock (Lock)
        {
            if (Users.Any(u => string.Equals(u.UserName, user.UserName, StringComparison.OrdinalIgnoreCase)))
                return new ErrorModelDTO { Message = $"Username '{user.UserName}' is already taken." };
            if (Users.Any(u => string.Equals(u.Email, user.Email, StringComparison.OrdinalIgnoreCase)))
                return new ErrorModelDTO { Message = "Email address is already used by another user.", ErrorCode = 2601 };
            user.Id ??= Guid.NewGuid().ToString();
            user.UserStatus = UserStatus.Invited;
            user.Roles = RolesOf(user.Roles);
            Users.Add(user);
            SentInvites.Add((user.Email, null));
            return null;
        }
    }
}
