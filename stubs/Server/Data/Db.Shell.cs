// Stand-in for the brand's back end: the shell's data (side bar menu, profiles, avatars, cultures, databases, geography).
using System.Text.Json.Nodes;
using Lib_Common.Error;
using Lib_Common.Identity.Dto;
using Lib_Common.Shared.Dto;
using static App_ConsoleDx.Repos.Mock.Store.SidebarPermission;

namespace ConsoleServer;

public partial class Db
{
    /// <summary>The side bar menu: the app's SidebarMenuItemList, linking only to pages the program has.</summary>
    public readonly List<AppMenuItemDTO> Menu = new()
    {
        new() { Id = "6", Caption = "Dashboard", IconCss = "icon icon-dash", ComponentUrl = "/", Expanded = true },
        new() { Id = "Apps", Caption = "Apps", IconCss = "icon icon-apps", ComponentUrl = "/apps" },
        new() { Id = "Reports", Caption = "Reports", IconUrl = "images/TempImg/reports.svg", IconCss = "icon-melsarel-grey", ComponentUrl = "/Reports", Expanded = true },
        new() { Id = "Users", Caption = "Users", IconCss = "icon icon-people", ComponentUrl = "/users" },
        new() { Id = "Roles", Caption = "Roles", IconCss = "icon icon-role", ComponentUrl = "/roles" },
        new() { Id = "Store List", Caption = "Store List", IconCss = "icon icon-storelist", ComponentUrl = "/storeList" },
        new() { Id = "Store Hierarchy", Caption = "Store Hierarchy", IconCss = "icon icon-tree", ComponentUrl = "/storeHierarchy" },
        new() { Id = "Email Templates", Caption = "Email Templates", IconUrl = "images/TempImg/EmailTemplate.svg", IconCss = "icon-melsarel-grey", ComponentUrl = "/EmailTemplates" },
        new() { Id = "Marketing", Caption = "Marketing", IconUrl = "images/TempImg/Marketing.svg", IconCss = "icon-melsarel-grey", Expanded = true },
        new() { Id = "Campaigns", Caption = "Campaigns", IconUrl = "images/TempImg/Marketing.svg", IconCss = "icon-melsarel-grey", ComponentUrl = "/campaigns", ParentId = "Marketing" },
        new() { Id = "Store Management", Caption = "Store Management", IconCss = "icon icon-menumanagement", Expanded = true },
        new() { Id = "Menu Item Price Push", Caption = "Menu Item Price Push", IconUrl = "images/TempImg/PricePush.svg", IconCss = "icon-melsarel-grey", ComponentUrl = "/pricepush", ParentId = "Store Management" },
        new() { Id = "Coupons", Caption = "Coupons", IconCss = "icon-melsarel-grey", ComponentUrl = "/coupon", ParentId = "Store Management" },
        new() { Id = "Coupon Store Details", Caption = "Coupon Store Details", IconCss = "icon-melsarel-grey", ComponentUrl = "/CouponStoreDetails", ParentId = "Store Management" },
        new() { Id = "Surveys", Caption = "Surveys", IconUrl = "images/TempImg/Surveys.svg", IconCss = "icon-melsarel-grey", Expanded = true },
        new() { Id = "All Surveys", Caption = "All Surveys", IconUrl = "images/TempImg/AllSurveys.svg", IconCss = "icon-melsarel-grey", ComponentUrl = "/surveys", ParentId = "Surveys" },
        new() { Id = "Admin", Caption = "Admin", IconCss = "icon icon-admin", Expanded = true },
        new() { Id = "Brands", Caption = "Brands", IconCss = "icon icon-brands", ComponentUrl = "/brands", ParentId = "Admin" },
        new() { Id = "Stores", Caption = "Stores", IconCss = "icon icon-stores", ComponentUrl = "/stores", ParentId = "Admin" },
    };

    /// <summary>Each menu entry's permission code, as the app's SidebarPermission gives it (null: shown to all); a child not named here goes by its group's.</summary>
    private static readonly Dictionary<string, string?> MenuCodes = new()
    {
        ["6"] = CanView_Dashboard, ["Apps"] = CanView_Apps, ["Reports"] = CanView_Reporting, ["Users"] = CanView_Users, ["Roles"] = CanView_Roles,
        ["Store List"] = CanView_StoreList, ["Store Hierarchy"] = CanView_StoreHierarchy, ["Email Templates"] = CanView_EmailTemplates,
        ["Marketing"] = CanView_Marketing, ["Campaigns"] = CanView_Campaigns, ["Store Management"] = CanView_MenuManagement,
        ["Menu Item Price Push"] = CanView_PricePush, ["Coupons"] = CanView_Coupons, ["Coupon Store Details"] = CanView_CouponStoreDetails,
        ["Surveys"] = CanView_Surveys, ["Admin"] = CanView_Admin,
    };

    /// <summary>The user's side bar menu: the entries whose code the user holds, a child only under a group the user holds, a group only with a child shown.</summary>
    public List<AppMenuItemDTO> MenuOf(string userId)
    {
        var codes = PermissionCodes(userId);
        bool Holds(AppMenuItemDTO m) => MenuCodes.TryGetValue(m.Id, out var code) ? code == null || codes.Contains(code) : Holds(Menu.First(g => g.Id == m.ParentId));
        return Menu.Where(m => Holds(m) && (m.ParentId == null || Holds(Menu.First(g => g.Id == m.ParentId)))
            && (m.ComponentUrl != null || Menu.Any(c => c.ParentId == m.Id && Holds(c)))).ToList();
    }

    /// <summary>Uploaded avatar images (jpeg) by user id.</summary>
    public readonly Dictionary<string, byte[]> Avatars = new();

    public JsonNode Cultures => Seed["cultures"]!;
    public JsonNode Databases => Seed["databases"]!;
    public JsonNode Countries => Seed["countries"]!;
    public JsonNode Timezones => Seed["timezones"]!;
    public List<JsonNode?> Regions(short countryId) => Seed["regions"]!.AsArray().Where(r => (short)r!["countryId"]! == countryId).ToList();

    /// <summary>Replaces a stored user (null), or tells why not: an email another user has (ErrorCode 2601), an unknown id.</summary>
    public ErrorModelDTO? SaveUser(UserDTO user)
    {
        lock (Lock)
        {
            if (Users.Any(u => u.Id != user.Id && string.Equals(u.Email, user.Email, StringComparison.OrdinalIgnoreCase)))
                return new ErrorModelDTO { Message = "Email address is already used by another user.", ErrorCode = 2601 };
            var i = Users.FindIndex(u => u.Id == user.Id);
            if (i < 0) return new ErrorModelDTO { Message = "User not found." };
            user.Roles = RolesOf(user.Roles);
            Users[i] = user;
            return null;
        }
    }

    public bool ChangePassword(string userId, string oldPassword, string newPassword)
    {
        lock (Lock)
        {
            if ((Passwords.GetValueOrDefault(userId) ?? DefaultPassword) != oldPassword) return false;
            Passwords[userId] = newPassword;
            return true;
        }
    }

    public void SetAvatar(string userId, byte[] image, string url)
    {
        lock (Lock)
        {
            Avatars[userId] = image;
            var u = Users.FirstOrDefault(u => u.Id == userId);
            if (u != null) u.AvatarUrl = url;
        }
    }
}
