/*
 * Tests the price push page: listing, creating (now or scheduled), updating, and the undo, abort
 * and delete row actions. It reuses `Pick`, `Confirm` and `PickStores` from `CouponsTests`.
 * `Posted` seeds pushes straight through the server Db. The undo and abort tests then read
 * `Status` on the returned objects, so they rely on the page's actions changing those same
 * objects. Each test uses a fresh `ConsoleTestContext`.
 */
using App_ConsoleDx.Features.MainLayout;
using App_ConsoleDx.Features.MenuManagement.PricePushes;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Microsoft.Extensions.DependencyInjection;
using static App_ConsoleDx.Tests.CouponsTests;

namespace App_ConsoleDx.Tests;

public class PricePushesTests
{
    static ConsoleServer.Db Db(ConsoleTestContext ctx) => ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();

    /// <summary>A push of the first category's items from store 61wz to store 1096284, posted to the stand-in with the given action.</summary>
    static PushTypedDTO<PricePushMeta, PricePushInfo> Posted(ConsoleTestContext ctx, string description, PushAction action, PushStatus? status = null)
    {
        var db = Db(ctx);
        // Items are all of the first category's items, priced from the first price group and
        // sourced from store 61wz.
        var push = db.Execute(db.PricePushes, new PushActionPost<PricePushMeta, PricePushInfo>
        {
            Action = action,
            Push = new()
            {
                BrandId = Guid.Parse(db.Users.First(u => u.Id == ConsoleTestContext.AdminId).Brand.BrandId), PushType = PushType.PricePush,
                Description = description, DestinationStoresList = new() { "1096284" }, ScheduledDate = action == PushAction.Schedule ? DateTime.Today.AddYears(1) : null,
                Data = new() { Object = new() { StoreKey = "61wz", PriceGroupId = db.PriceGroups[0].PriceGroupId, PriceGroup = db.PriceGroups[0], Items = db.ItemCategories[0].Items.Select(i => i.ItemId).ToArray() } }
            }
        }, ConsoleTestContext.AdminId)!;
        // The status is overwritten after `Execute`, so a push can be marked Failed without going
        // through the push action.
        if (status != null) push.Status = status.Value;
        return push;
    }

    /// <summary>The page once its pushes have loaded.</summary>
    static IRenderedComponent<MainLayout> Open(ConsoleTestContext ctx)
    {
        var page = ctx.RenderPage<PricePushes>();
        // Waits for the create button and then for the load indicator to clear, so seeded pushes
        // are already in the grid.
        page.WaitForElement("#create-pp-btn");
        page.WaitForAssertion(() => Assert.Empty(page.FindAll("#load-indicator")));
        return page;
    }

    static void RowAction(IRenderedComponent<MainLayout> page, string description, string action)
    {
        // Opens the menu of the first grid row containing `description`, then clicks the menu item
        // whose trimmed text equals `action`.
        page.WaitForAssertion(() => page.FindAll(".grd tbody tr").First(r => r.TextContent.Contains(description)).QuerySelector(".icon-more-horiz")!.Click());
        page.WaitForAssertion(() => page.FindAll("#price-push-ctxt-menu button").First(b => b.TextContent.Trim() == action).Click());
    }

    /// <summary>Picks the target hierarchy and checks stores in its tree, as the JS tree's checkboxes report them.</summary>
    static void PickStores(ConsoleTestContext ctx, IRenderedComponent<MainLayout> page, params string[] storeKeys)
    {
        // The hierarchy must be chosen first, because the store tree is drawn for it.
        Pick(page, "#store-hier-combobox", "All Stores");
        CouponsTests.PickStores(ctx, page, ".menu-items-list", storeKeys);
    }

    /// <summary>Fills a new push of three menu items from 101 - Hillside to two stores.</summary>
    static void FillNewPush(ConsoleTestContext ctx, IRenderedComponent<MainLayout> page, string description)
    {
        // Waits until the store combobox has more than one option and loading has ended; before
        // that, picking a store would fail.
        page.WaitForAssertion(() => Assert.True(page.FindAll("#store-combobox option").Count > 1 && !page.FindAll("#load-indicator").Any()));
        page.Find("#description-input").Change(description);
        Pick(page, "#store-combobox", "101 - Hillside");
        Pick(page, "#price-group-combobox", "Regular");
        // Item checkboxes are nested lists inside `#menuItems`; at least three must render before
        // ticking.
        page.WaitForAssertion(() => Assert.True(page.FindAll("#menuItems li li input").Count >= 3));
        for (var i = 0; i < 3; i++)
            page.WaitForAssertion(() => page.FindAll("#menuItems li li input")[i].Change(true));
        PickStores(ctx, page, "1096284", "1114506");
    }

    [Fact]
    public void PricePushes_ListsTheBrandsPushesWithFailedOnesHighlighted()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        Posted(ctx, "Summer prices", PushAction.Approve);
        // The Failed status is forced after seeding, which marks this row for highlighting.
        Posted(ctx, "Broken prices", PushAction.Approve, PushStatus.Failed);
        var page = Open(ctx);
        page.WaitForAssertion(() => Assert.Contains("Completed", page.FindAll(".grd tbody tr").Single(r => r.TextContent.Contains("Summer prices")).TextContent));
        Assert.Contains("highlighted-item-fail", page.FindAll(".grd tbody tr").Single(r => r.TextContent.Contains("Broken prices")).ClassName);
        // `ClassName` can be null on a row with no classes, hence the empty-string fallback.
        Assert.DoesNotContain("highlighted-item-fail", page.FindAll(".grd tbody tr").Single(r => r.TextContent.Contains("Summer prices")).ClassName ?? "");
    }

    [Fact]
    public void PricePushes_Create_RefusesAnEmptyDescriptionThenApprovesThreeItemsForTwoStores()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        var page = Open(ctx);
        page.Find("#create-pp-btn").Click();
        page.WaitForElement("#save-form-button").Click();
        // Saving with no description must show "Enter description", and closing the popup must
        // clear it.
        page.WaitForAssertion(() => Assert.Contains("Enter description", page.Markup));
        page.Find("#close-popup-btn").Click();
        page.WaitForAssertion(() => Assert.Empty(page.FindAll(".validation-errors")));

        FillNewPush(ctx, page, "Spring drink prices");
        page.Find("#save-form-button").Click();
        Confirm(page, "EXECUTE this push NOW");

        page.WaitForAssertion(() => Assert.Single(Db(ctx).PricePushes));
        var push = Db(ctx).PricePushes.Single();
        // Checks description, status, item count and source store in one tuple; 3 items are the
        // three boxes ticked in `FillNewPush`, and 61wz is the key behind "101 - Hillside".
        Assert.Equal(("Spring drink prices", PushStatus.Completed, 3, "61wz"), (push.Description, push.Status, push.Data.Object.Items.Length, push.Data.Object.StoreKey));
        Assert.Equal(new[] { "1096284", "1114506" }, push.DestinationStoresList);
        page.WaitForAssertion(() => Assert.Contains("Spring drink prices", page.Find(".grd tbody").TextContent));
    }

    [Fact]
    public void PricePushes_Create_SchedulesAPushForLater()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        var page = Open(ctx);
        page.Find("#create-pp-btn").Click();
        FillNewPush(ctx, page, "Weekend prices");
        page.Find("#schedule-push-cb").Change(true);
        page.WaitForElement("#schedule-push-date").Change("2030-02-01T08:00");
        page.Find("#save-form-button").Click();
        Confirm(page, "SCHEDULE this push FOR LATER");

        page.WaitForAssertion(() => Assert.Equal(PushStatus.Scheduled, Assert.Single(Db(ctx).PricePushes).Status));
        Assert.Equal(new DateTime(2030, 2, 1, 8, 0, 0), Db(ctx).PricePushes.Single().ScheduledDate);
    }

    [Fact]
    public void PricePushes_RowMenu_UpdatesAScheduledPush()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        var pushId = Posted(ctx, "Weekend prices", PushAction.Schedule).PushId;
        var page = Open(ctx);
        RowAction(page, "Weekend prices", "Update");
        // The form must prefill the description and finish loading before its date is read.
        page.WaitForAssertion(() => Assert.True(page.Find("#description-input").GetAttribute("value") == "Weekend prices" && !page.FindAll("#load-indicator").Any()));
        // The schedule field holds the seeded date in `yyyy-MM-ddTHH:mm` form, midnight a year
        // ahead.
        Assert.Equal(DateTime.Today.AddYears(1).ToString("yyyy-MM-ddTHH:mm"), page.Find("#schedule-push-date").GetAttribute("value"));
        page.Find("#description-input").Change("Weekend prices v2");
        PickStores(ctx, page, "1096284");
        page.Find("#save-form-button").Click();
        // The update is saved and confirmed as an immediate execution.
        Confirm(page, "EXECUTE this push NOW");

        page.WaitForAssertion(() => Assert.Equal("Weekend prices v2", Db(ctx).PricePushes.Single(p => p.PushId == pushId).Description));
        // The item list was not touched, so the push still holds every item of the first category.
        Assert.Equal(Db(ctx).ItemCategories[0].Items.Count, Db(ctx).PricePushes.Single().Data.Object.Items.Length);
    }

    [Fact]
    public void PricePushes_RowMenu_OffersUndoAbortAndDeleteAsThePushStateAllows()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132", "136");
        var done = Posted(ctx, "Spring prices", PushAction.Approve);
        var aborted = Posted(ctx, "Holiday prices", PushAction.Schedule);
        var deleted = Posted(ctx, "Trial prices", PushAction.Schedule);
        var page = Open(ctx);

        page.WaitForAssertion(() => page.FindAll(".grd tbody tr").First(r => r.TextContent.Contains("Spring prices")).QuerySelector(".icon-more-horiz")!.Click());
        // A completed push's menu must offer only Undo, so its whole text equals "Undo".
        page.WaitForAssertion(() => Assert.Equal("Undo", page.Find("#price-push-ctxt-menu").TextContent.Trim()));
        page.Find("#price-push-ctxt-menu button").Click();
        Confirm(page, "undo this price push");
        // The seeded push object itself is expected to change to Undone.
        page.WaitForAssertion(() => Assert.Equal(PushStatus.Undone, done.Status));

        RowAction(page, "Holiday prices", "Abort");
        Confirm(page, "abort this price push");
        page.WaitForAssertion(() => Assert.Equal(PushStatus.Aborted, aborted.Status));

        RowAction(page, "Trial prices", "Delete");
        Confirm(page, "delete this price push");
        // Deletion removes the push from the Db entirely, unlike undo and abort, which only change
        // its status.
        page.WaitForAssertion(() => Assert.DoesNotContain(Db(ctx).PricePushes, p => p.PushId == deleted.PushId));
        page.WaitForAssertion(() => Assert.DoesNotContain("Trial prices", page.Find(".grd tbody").TextContent));
    }
}
