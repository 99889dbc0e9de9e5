/*
 * Exercises the store hierarchy page and its checkbox tree against the test context's repositories
 * and recorded JS interop calls. Tests that save mock the JS call getTreeItems, which supplies the
 * edited tree. They then poll the hierarchy repo, because the save finishes only after the click
 * returns. In the mocked tree, folder ids are either negative placeholders for new folders or ids
 * the repo assigned. Store item ids join a store key and a folder id with '*'. OpenNew opens the
 * add form and OpenMenu opens an item from a row's menu, and OpenMenu hands its undisposed context
 * to the caller.
 */
using App_ConsoleDx.Components;
using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Microsoft.AspNetCore.Components;
using Lib_Common.Shared.Dto;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class StoreHierarchyTests
{
    /// <summary>
    /// Builds a tree node as the JS tree reports it; a null parent marks a root node.
    /// </summary>
    private static TreeDataItem Item(string id, string name, string? parent, ObjectType type) =>
        new() { Id = id, Name = name, ParentId = parent, ObjectType = type };

    /// <summary>
    /// Renders the page, waits up to ten seconds for the All Stores row, opens the add form and
    /// types the name. An empty name still goes through Input, which the refusal test relies on.
    /// </summary>
    private static IRenderedComponent<Features.MainLayout.MainLayout> OpenNew(ConsoleTestContext ctx, string name)
    {
        var page = ctx.RenderPage<StoreHierarchy>();
        page.WaitForAssertion(() => Assert.Contains("All Stores", page.Markup), TimeSpan.FromSeconds(10));
        page.FindAll("button").First(b => b.TextContent.Contains("Add")).Click();
        page.WaitForAssertion(() => Assert.Contains("New Hierarchy Configuration", page.Markup));
        page.Find("input[placeholder='<New Hierarchy>']").Input(name);
        return page;
    }

    [Fact]
    public async Task NewHierarchyIsSavedWithTheTreesFoldersAndStores()
    {
        using var ctx = new ConsoleTestContext(roles: "110");
        // Negative ids mark folders not yet saved. Each store id is its key, then '*', then its
        // folder id, so 1096284*-2 belongs to Bay (-2), which sits under West (-1).
        ctx.JSInterop.Setup<List<TreeDataItem>>("getTreeItems").SetResult(new()
        {
            Item("-1", "West", null, ObjectType.Folder),
            Item("-2", "Bay", "-1", ObjectType.Folder),
            Item("61wz*-1", "101 - Hillside", "-1", ObjectType.Store),
            Item("1096284*-2", "102 - Harbor", "-2", ObjectType.Store),
            Item("1114506*-2", "103 - Sacramento", "-2", ObjectType.Store),
        });
        var page = OpenNew(ctx, "West");

        // The refusal test shows that a refused save never calls getTreeItems, so the setup above
        // must be in place before this click.
        page.FindAll("button").First(b => b.TextContent.Trim() == "Save").Click();

        var repo = ctx.Services.GetRequiredService<IStoreHierarchyRepo>();
        StoreHierarchyDTO? saved = null;
        // Polls at most 50 times, 100 ms apart, which is about five seconds. The delay sits in the
        // increment clause, so the first read happens at once.
        for (var i = 0; i < 50 && saved == null; i++, await Task.Delay(100))
            saved = (await repo.GetStoreHierarchiesAsync())!.SingleOrDefault(x => x.Name == "West");
        Assert.NotNull(saved);
        var bay = saved.HierarchyFolders.Single(x => x.Name == "Bay");
        // Bay's parent must be West's new id, so the repo has to rewrite ParentId -1 as well as
        // the folder's own id.
        Assert.Equal(saved.HierarchyFolders.Single(x => x.Name == "West").StoreHierarchyFolderId, bay.ParentId);
        // Only the part before '*' is kept as the store key, in tree order.
        Assert.Equal(new[] { "1096284", "1114506" }, bay.Stores.Select(x => x.StoreKey));
        // No placeholder id may survive the save.
        Assert.DoesNotContain(saved.HierarchyFolders, x => x.StoreHierarchyFolderId.StartsWith('-'));
    }

    [Fact]
    public async Task StoreSearchPassesOverStoresWithoutAnAddress()
    {
        using var ctx = new ConsoleTestContext(roles: "110");
        // This store is created with no address fields set. The search must pass over it and still
        // list the match.
        await ctx.Services.GetRequiredService<IStoreRepo>().CreateStoreAsync(new StorePos_CreateDTO { BrandId = "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b", StoreCode = "909", Name = "Lakeside" });
        ctx.JSInterop.Setup<List<TreeDataItem>>("getTreeItems").SetResult(new());
        var page = OpenNew(ctx, "Regions");

        // Act retries until the search box exists, then types inside the renderer's context.
        page.Act(() => page.Find("input.search").Input("albany"));

        // The second argument of the latest renderStoreListHierEdit call is the store list handed
        // to JS; only the Albany store is expected in it.
        page.WaitForAssertion(() => Assert.Equal(new[] { "105 - Albany" },
            ((IEnumerable<StoreDTO>)ctx.JSInterop.Invocations["renderStoreListHierEdit"].Last().Arguments[1]!).Select(x => x.Alias)));
    }

    [Fact]
    public void HierarchyWithoutNameIsRefused()
    {
        using var ctx = new ConsoleTestContext(roles: "110");
        var page = OpenNew(ctx, "");

        page.FindAll("button").First(b => b.TextContent.Trim() == "Save").Click();

        page.WaitForAssertion(() => Assert.Contains("Attention", page.Markup));
        // A refused save stops before asking JS for the tree.
        Assert.DoesNotContain(ctx.JSInterop.Invocations, x => x.Identifier == "getTreeItems");
    }

    /// <summary>
    /// Seeds a hierarchy with placeholder folder ids, renders the page and opens the chosen item
    /// from its row menu. The context comes back undisposed, so each caller must dispose it.
    /// </summary>
    private static async Task<(ConsoleTestContext, StoreHierarchyDTO, IRenderedComponent<Features.MainLayout.MainLayout>)> OpenMenu(string item)
    {
        var ctx = new ConsoleTestContext(roles: "110");
        var created = (await ctx.Services.GetRequiredService<IStoreHierarchyRepo>().CreateStoreHierarchyAsync(new StoreHierarchyDTO
        {
            Name = "To edit", OwnerId = ConsoleTestContext.AdminId,
            HierarchyFolders =
            {
                new() { StoreHierarchyFolderId = "-1", Name = "Root", Stores = { new() { StoreKey = "61wz" } } },
                new() { StoreHierarchyFolderId = "-2", Name = "Sub", ParentId = "-1" },
                new() { StoreHierarchyFolderId = "-3", Name = "Old", ParentId = "-1", Stores = { new() { StoreKey = "1096284" } } },
            }
        }))!;
        var page = ctx.RenderPage<StoreHierarchy>();
        // The click sits inside WaitForAssertion, so it is retried until the row has rendered.
        page.WaitForAssertion(() => page.FindAll("tr").Single(r => r.TextContent.Contains("To edit")).QuerySelector(".icon-more-horiz")!.Click());
        page.FindAll("button").First(b => b.TextContent.Trim() == item).Click();
        return (ctx, created, page);
    }

    [Fact]
    public async Task EditedFoldersAndMovedStoresAreSaved()
    {
        var (ctx, created, page) = await OpenMenu("Edit");
        using var _ = ctx;
        // Looks up the folder ids the repo assigned at creation, which replaced -1, -2 and -3.
        string Id(string name) => created.HierarchyFolders.Single(x => x.Name == name).StoreHierarchyFolderId;
        // The edited tree drops Old and its store, renames Sub and moves 61wz from Root into it.
        ctx.JSInterop.Setup<List<TreeDataItem>>("getTreeItems").SetResult(new()
        {
            Item(Id("Root"), "To edit", null, ObjectType.Folder),
            Item(Id("Sub"), "Renamed", Id("Root"), ObjectType.Folder),
            Item($"61wz*{Id("Sub")}", "101 - Hillside", Id("Sub"), ObjectType.Store),
        });
        page.WaitForAssertion(() => Assert.Contains("Edit Hierarchy", page.Markup));

        page.FindAll("button").First(b => b.TextContent.Trim() == "Save").Click();

        var repo = ctx.Services.GetRequiredService<IStoreHierarchyRepo>();
        StoreHierarchyDTO saved;
        // Rereads until the folder count leaves its original 3, or until 50 tries pass; once the
        // edit is applied the count becomes 2.
        for (var i = 0; (saved = (await repo.GetStoreHierarchiesAsync())!.Single(x => x.StoreHierarchyId == created.StoreHierarchyId)).HierarchyFolders.Count == 3 && i < 50; i++)
            await Task.Delay(100);
        Assert.Equal(new[] { "To edit", "Renamed" }, saved.HierarchyFolders.Select(x => x.Name));
        Assert.Equal("61wz", saved.HierarchyFolders.Single(x => x.Name == "Renamed").Stores.Single().StoreKey);
    }

    [Fact]
    public async Task HierarchyIsDeletedAfterYes()
    {
        var (ctx, created, page) = await OpenMenu("Delete");
        using var _ = ctx;

        // Retried until the confirmation box with its Yes button has rendered.
        page.WaitForAssertion(() => page.FindAll("button").First(b => b.TextContent.Trim() == "Yes").Click());

        page.WaitForAssertion(() => Assert.DoesNotContain("To edit", page.Markup));
        Assert.DoesNotContain((await ctx.Services.GetRequiredService<IStoreHierarchyRepo>().GetStoreHierarchiesAsync())!, x => x.StoreHierarchyId == created.StoreHierarchyId);
    }

    [Fact]
    public async Task CheckedStoresReachTheHost()
    {
        using var ctx = new ConsoleTestContext(roles: "110");
        var hierarchy = (await ctx.Services.GetRequiredService<IStoreHierarchyRepo>().GetStoreHierarchiesAsync())!.First(x => x.Name == "All Stores");
        var selected = new List<TreeDataItem>();
        // The selected list is cascaded to the component, which is expected to write the checked
        // stores into it.
        var tree = ctx.Render<CascadingValue<List<TreeDataItem>>>(p => p.Add(x => x.Value, selected)
            .AddChildContent<StoreHierarchyWCheckbox>(c => c.Add(x => x.StoreHierarchy, hierarchy)));

        // The tree must be rendered exactly once. Its first argument is the tree view name, which
        // the selection callback must carry back.
        var rendered = ctx.JSInterop.Invocations.Single(x => x.Identifier == "renderTreeViewPlain");
        // The plain tree for All Stores must not contain a node named Southern.
        Assert.DoesNotContain((List<JSTreeItem>)rendered.Arguments[1]!, x => x.Name == "Southern");
        // Simulates the JS selection callback with one folder and one store checked.
        ctx.Services.GetRequiredService<TreeViewSelectedItemsService>().SelectedChanged(new JSTreeViewSelectedDTO
        {
            TreeView = (string)rendered.Arguments[0]!,
            Items = new() { new() { Id = "fc049b95-e64e-4a84-add6-78f0b9bdfaaa", ObjectType = ObjectType.Folder }, new() { Id = "1400609*be10f898-5ac1-4964-97b7-9108137556cf", ObjectType = ObjectType.Store } }
        });

        // Only the store reaches the list, and its id keeps just the key before '*'.
        Assert.Equal("1400609", Assert.Single(selected).Id);
    }

    [Fact]
    public async Task MockReposListTheSampleHierarchiesWithTheirStores()
    {
        var services = new ServiceCollection();
        // Uses a plain service collection holding only the mock repos, outside any test context.
        Program.AddMockRepos(services);

        var hierarchies = await services.BuildServiceProvider().GetRequiredService<IStoreHierarchyRepo>().GetStoreHierarchiesAsync();

        var california = hierarchies.SelectMany(h => h.HierarchyFolders).Single(f => f.Name == "California");
        // The order of the keys is asserted as well as the set.
        Assert.Equal(new[] { "61wz", "1096284", "1114506", "1171401" }, california.Stores.Select(s => s.StoreKey));
    }
}
