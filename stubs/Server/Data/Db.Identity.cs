// Stand-in for the brand's back end: its identity data (users with passwords, roles, permissions), in memory.
using System.Text.Json;
using System.Text.Json.Nodes;
using App_ConsoleDx.Repos.Mock.Store;
using Lib_Common.Identity.Dto;

namespace ConsoleServer;

/// <summary>The back end's data, one part per area (Data/Db.&lt;Area&gt;.cs); a singleton; lock <see cref="Lock"/> around changes.</summary>
public partial class Db
{
    /// <summary>Every seeded user signs in with this password until it is changed.</summary>
    public const string DefaultPassword = "pass123";
    public static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web);
    /// <summary>Data/seed.json: the first data that has no fitting store in the app's mock data.</summary>
    public static readonly JsonNode Seed = JsonNode.Parse(typeof(Db).Assembly.GetManifestResourceStream("seed.json")!)!;

    public readonly object Lock = new();
    public readonly List<PermissionDTO> Permissions = Seed["permissions"].Deserialize<List<PermissionDTO>>(Json)!;
    public readonly List<RoleDTO> Roles = new();
    public readonly List<UserDTO> Users = UsersStore.GetUsers();
    /// <summary>Changed passwords by user id; the others are <see cref="DefaultPassword"/>.</summary>
    public readonly Dictionary<string, string> Passwords = new();

    public Db()
    {
        foreach (var r in Seed["roles"]!.AsArray())
        {
            var role = r.Deserialize<RoleDTO>(Json)!;
            role.RolePermissions = r!["codes"]!.GetValue<string>().Split(' ', StringSplitOptions.RemoveEmptyEntries)
                .Select(c => Permissions.First(p => p.Code == c))
                .Select(p => new RolePermissionDTO { RoleId = role.Id, PermissionId = p.Id, Permission = p }).ToList();
            Roles.Add(role);
        }
        Users.ForEach(u => u.Roles = RolesOf(u.Roles));
    }

    /// <summary>The stored roles with the ids of the given ones.</summary>
    public List<RoleDTO> RolesOf(IEnumerable<RoleDTO> roles) => Roles.Where(r => roles.Any(x => x.Id == r.Id)).ToList();

    public UserDTO? FindUser(string id)
    {
        lock (Lock) return Users.FirstOrDefault(u => u.Id == id);
    }

    public UserDTO? SignIn(string email, string password)
    {
        lock (Lock)
        {
            var u = Users.FirstOrDefault(u => string.Equals(u.Email, email, StringComparison.OrdinalIgnoreCase));
            if (u == null || (Passwords.GetValueOrDefault(u.Id) ?? DefaultPassword) != password) return null;
            // An invited user who signs in has taken up the invite.
            if (u.UserStatus == UserStatus.Invited) u.UserStatus = UserStatus.Active;
            return u;
        }
    }

    /// <summary>The permission codes a user has: an admin (IsAdmin) all of them, else those of the user's roles.</summary>
    public List<string> PermissionCodes(string userId)
    {
        lock (Lock)
        {
            var u = Users.FirstOrDefault(u => u.Id == userId);
            if (u == null) return new();
            return u.IsAdmin ? Permissions.Select(p => p.Code).ToList()
                : RolesOf(u.Roles).SelectMany(r => r.RolePermissions).Select(p => p.Permission.Code).Distinct().ToList();
        }
    }
}
