/*
 * Exercises the roles page as the admin user holding code 134. It creates a role with permissions
 * picked through the tree selection service, renames one and deletes one. Each result is checked
 * by reading roles back through the role repository rather than the markup.
 */
using App_ConsoleDx.Features.Roles;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class RolesTests
{
    [Fact]
    public void Roles_CreateRefusesAnEmptyNameThenStoresTheRoleWithItsPermissions()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "134");
        var page = ctx.RenderPage<Roles>();
        // Adding opens the editor together with its permission tree.
        page.Act(() => page.Find("#add-role-btn").Click());
        // The tree element's id routes the selection to this editor.
        var tree = page.WaitForElement(".menu-items-list").Id;
        // Three permissions from the repository, sent as permission items, take the place of ticks
        // in the tree; Result blocks until the list arrives.
        var perms = ctx.Services.GetRequiredService<IPermissionRepo>().GetPermissionsAsync().Result.Take(3)
            .Select(p => new JSTreeItem { Id = p.Id, Name = p.PermissionName, ObjectType = ObjectType.Permission }).ToList();
        page.InvokeAsync(() => ctx.Services.GetRequiredService<TreeViewSelectedItemsService>().SelectedChanged(new JSTreeViewSelectedDTO { TreeView = tree, Items = perms }));
        // This first save has no name and must be refused with a message.
        page.Find("#save-role-btn").Click();
        page.WaitForAssertion(() => Assert.Contains("The name must be entered.", page.Markup));

        page.Find("#role-name-input").Change("Night Shift");
        page.Find("#save-role-btn").Click();
        // Retries until the role exists with exactly the three chosen permissions; Single also
        // fails if the name was stored twice.
        page.WaitForAssertion(() => Assert.Equal(3, Task.Run(() => ctx.Services.GetRequiredService<IRoleRepo>().GetRolesAsync()).Result
            .Single(r => r.Name == "Night Shift").RolePermissions.Count));
    }

    /// <summary>
    /// Blocking read of all roles, used inside waits so each retry fetches fresh data.
    /// </summary>
    static List<App_ConsoleDx.Models.Role> Roles(ConsoleTestContext ctx) => Task.Run(() => ctx.Services.GetRequiredService<IRoleRepo>().GetRolesAsync()).Result;

    [Fact]
    public void Roles_EditStoresTheNewName()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "134");
        var page = ctx.RenderPage<Roles>();
        page.Act(() => page.FindAll("tr").First(r => r.TextContent.Contains("Test One Perm")).QuerySelector(".edit-role")!.Click());
        page.WaitForElement("#role-name-input").Change("One Perm");
        page.Find("#save-role-btn").Click();
        // The renamed role must keep its 2 permissions, so editing the name leaves them intact.
        page.WaitForAssertion(() => Assert.Contains(Roles(ctx), r => r.Name == "One Perm" && r.RolePermissions.Count == 2));
    }

    [Fact]
    public void Roles_DeleteRemovesTheRole()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "134");
        var page = ctx.RenderPage<Roles>();
        // In this flow the delete takes effect without a confirmation step.
        page.Act(() => page.FindAll("tr").First(r => r.TextContent.Contains("Tes123")).QuerySelector(".delete-role")!.Click());
        page.WaitForAssertion(() => Assert.DoesNotContain(Roles(ctx), r => r.Name == "Tes123"));
    }
}
