using App_ConsoleDx.Features.MainLayout;
using App_ConsoleDx.Features.MenuManagement.Coupons;
using CouponStoreDetailsPage = App_ConsoleDx.Features.MenuManagement.CouponStoreDetails.CouponStoreDetails;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.DataPush;
using Lib_Common.Shared.Dto;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class CouponsTests
{
    /// <summary>
    /// Reads the Db singleton from this context's own server, so reads and writes touch only this
    /// test's data.
    /// </summary>
    static ConsoleServer.Db Db(ConsoleTestContext ctx) => ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();

    /// <summary>
    /// Takes the brand from the seeded admin user. First throws if that user is missing, and
    /// Guid.Parse throws if BrandId is not a GUID.
    /// </summary>
    static Guid BrandId(ConsoleTestContext ctx) => Guid.Parse(Db(ctx).Users.First(u => u.Id == ConsoleTestContext.AdminId).Brand.BrandId);

    /// <summary>A push of coupon 101 with code DRINK1 to stores 61wz (101 - Hillside) and 1096284 (102 - Harbor), executed by the stand-in.</summary>
    static PushTypedDTO<CouponPushMeta, CouponPushInfo> Pushed(ConsoleTestContext ctx) => Db(ctx).Execute(Db(ctx).CouponPushes, new PushActionPost<CouponPushMeta, CouponPushInfo>
    {
        Action = PushAction.Push,
        Push = new()
        {
            BrandId = BrandId(ctx), PushType = PushType.Coupon, CreatedByUserName = "Pat Pusher", DestinationHierarchyId = 1, DestinationStoresList = new() { "61wz", "1096284" },
            Data = new() { Object = new()
            {
                Coupon = Db(ctx).Coupons.First(c => c.CouponId == 101), CouponId = 101, ActivationStatus = BoolAttribAction.YesDefault, BackOfficeVisibility = BoolAttribAction.None,
                StartDate = DateTime.Today, EndDate = DateTime.Today.AddMonths(1), IsOfferedInStore = true,
                CouponPushOtsts = new() { new() { OrderTypeId = 1, OrderTypeSubId = 1 } },
                CouponInfoCodeChannels = new() { new() { CouponCodeId = 1, Action = CouponCodeActivateAction.Activate, StartDate = DateTime.Today, EndDate = DateTime.Today.AddMonths(1) } }
            } }
        }
    }, ConsoleTestContext.AdminId)!;

    /// <summary>The coupon page once its pushes, coupons, order types and hierarchies have loaded.</summary>
    static IRenderedComponent<MainLayout> Open(ConsoleTestContext ctx)
    {
        var page = ctx.RenderPage<CouponManagement>();
        // The create button appears once the layout has loaded the user and the page has rendered.
        // The load indicator can still be showing at that point, so the next line waits until none
        // is left.
        page.WaitForElement("#create-cp-btn");
        page.WaitForAssertion(() => Assert.Empty(page.FindAll("#load-indicator")));
        return page;
    }

    /// <summary>
    /// Selects an option by its visible text by sending that option's value attribute as a change
    /// event. It is retried because the options may arrive in a later render, and First throws
    /// until they do.
    /// </summary>
    internal static void Pick(IRenderedComponent<MainLayout> page, string select, string text) => page.WaitForAssertion(() =>
        page.Find(select).Change(page.FindAll($"{select} option").First(o => o.TextContent == text).GetAttribute("value")));

    /// <summary>
    /// Finds a label by its trimmed text and ticks the input inside it. This does not retry, so the
    /// label must already be rendered when it is called.
    /// </summary>
    static void Check(IRenderedComponent<MainLayout> page, string label) =>
        page.FindAll("label").First(l => l.TextContent.Trim() == label).QuerySelector("input")!.Change(true);

    /// <summary>Checks stores in the store tree drawn by JS, as its checkboxes report them.</summary>
    internal static void PickStores(ConsoleTestContext ctx, IRenderedComponent<MainLayout> page, string treeParent, params string[] storeKeys)
    {
        // Takes the id of the first div with an id under the parent, so the selection below is
        // reported for that tree. WaitForElement blocks until that div has rendered.
        var tree = page.WaitForElement($"{treeParent} div[id]").Id;
        // Runs SelectedChanged on the renderer's dispatcher and blocks with Wait until the
        // handlers finish. Each item id joins the store key and a fixed suffix with '*'.
        page.InvokeAsync(() => ctx.Services.GetRequiredService<TreeViewSelectedItemsService>().SelectedChanged(new JSTreeViewSelectedDTO
        {
            TreeView = tree, Items = storeKeys.Select(k => new JSTreeItem { Id = $"{k}*c8c28706-3918-494f-a9a1-abe3471ebe9c", ObjectType = ObjectType.Store }).ToList()
        })).Wait();
    }

    internal static void Confirm(IRenderedComponent<MainLayout> page, string question)
    {
        // Waits until the message box shows the question, then answers Yes. First throws if no
        // button reads exactly Yes.
        page.WaitForAssertion(() => Assert.Contains(question, page.Find(".msgbox").TextContent));
        page.FindAll(".msgbox button").First(b => b.TextContent == "Yes").Click();
    }

    /// <summary>Fills a new push of coupon 101 activating code DRINK1 for two stores.</summary>
    static void FillNewPush(ConsoleTestContext ctx, IRenderedComponent<MainLayout> page)
    {
        // Waits for the create form: the coupon combobox must be present and no load indicator
        // left.
        page.WaitForAssertion(() => Assert.True(page.FindAll("#coupon-combobox").Any() && !page.FindAll("#load-indicator").Any()));
        Pick(page, "#coupon-combobox", "101 Free Drink");
        // Retried because #status-0 only matches inside an element carrying the show class, which
        // appears after a later render.
        page.WaitForAssertion(() => page.Find(".show #status-0").Click());
        page.Find("input.order-type-select-all").Change(true);
        Check(page, "Offered In Store");
        // Waiting for the apply button makes sure the code table has rendered before the DRINK1
        // row is ticked.
        page.WaitForElement("#select-code-btn").Click();
        page.WaitForElement("#apply-codes-btn");
        // Ticks the checkbox in the row that has a cell reading exactly DRINK1. First throws if no
        // row matches.
        page.FindAll("tr").First(r => r.QuerySelectorAll("td").Any(td => td.TextContent == "DRINK1")).QuerySelector("input[type=checkbox]")!.Change(true);
        page.Find("#apply-codes-btn").Click();
        // The hierarchy is picked before the stores, because PickStores waits for a tree under
        // .menu-items-list.
        Pick(page, "#coupon-hier-combobox", "All Stores");
        PickStores(ctx, page, ".menu-items-list", "61wz", "1096284");
    }

    [Fact]
    public void Coupons_ListsTheBrandsCouponPushes()
    {
        // Role code 132 becomes the user's role in bUnit's test authorization. Every test in this
        // class passes it.
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        // The push is seeded before the page opens, so the list's first load already includes Pat
        // Pusher's push.
        Pushed(ctx);
        var page = Open(ctx);
        page.WaitForAssertion(() => Assert.Contains("Pat Pusher", page.Markup));
    }

    [Fact]
    public void Coupons_Create_RefusesAMissingCouponThenPushesNowToTwoStores()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        var page = Open(ctx);
        page.Find("#create-cp-btn").Click();
        // Saving the empty form must raise the required-coupon error. Closing the popup must clear
        // that error before the form is filled.
        page.WaitForElement("#save-form-button").Click();
        page.WaitForAssertion(() => Assert.Contains("Require coupon.", page.Find(".validation-errors").TextContent));
        page.Find("#close-popup-btn").Click();
        page.WaitForAssertion(() => Assert.Empty(page.FindAll(".validation-errors")));

        FillNewPush(ctx, page);
        page.Find("#save-form-button").Click();
        Confirm(page, "EXECUTE this push NOW");

        // The click starts HTTP calls that finish later, so the stored push is waited for before
        // it is read.
        page.WaitForAssertion(() => Assert.Single(Db(ctx).CouponPushes));
        var push = Db(ctx).CouponPushes.Single();
        Assert.Equal(PushStatus.Completed, push.Status);
        Assert.Equal(new[] { "61wz", "1096284" }, push.DestinationStoresList);
        // Assert.Single returns the only code channel. Its CouponCodeId 1 is the DRINK1 code
        // ticked in FillNewPush.
        Assert.Equal(1, Assert.Single(push.Data.Object.CouponInfoCodeChannels).CouponCodeId);
        // The grid must reload after the save and show the new push's status.
        page.WaitForAssertion(() => Assert.Contains("Completed", page.Find(".grd tbody").TextContent));
    }

    [Fact]
    public void Coupons_Create_SchedulesAPushForLater()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        var page = Open(ctx);
        page.Find("#create-cp-btn").Click();
        FillNewPush(ctx, page);
        // Ticking the schedule box brings up the date input. The value is given in
        // yyyy-MM-ddTHH:mm form and is stored as 2030-01-15 09:30, as asserted below.
        page.Find("#schedule-push-cb").Change(true);
        page.WaitForElement("#schedule-push-date").Change("2030-01-15T09:30");
        page.Find("#save-form-button").Click();
        Confirm(page, "SCHEDULE this push FOR LATER");

        page.WaitForAssertion(() => Assert.Equal(PushStatus.Scheduled, Assert.Single(Db(ctx).CouponPushes).Status));
        Assert.Equal(new DateTime(2030, 1, 15, 9, 30, 0), Db(ctx).CouponPushes.Single().ScheduledDate);
    }

    [Fact]
    public void Coupons_Edit_UpdatesThePushFromItsRowMenu()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        // Keeps the seeded push's id, so the check below proves the edit changed that push and did
        // not add another.
        var pushId = Pushed(ctx).PushId;
        var page = Open(ctx);
        // Opens the row menu of the first grid row, which belongs to the only push.
        page.WaitForElement(".grd tbody .icon-more-horiz").Click();
        page.WaitForAssertion(() => page.FindAll("#coupon-push-ctxt-menu button").First(b => b.TextContent.Trim() == "Edit").Click());
        // DRINK1 in the code table shows that the edit form has loaded the seeded push's codes.
        page.WaitForAssertion(() => Assert.Contains("DRINK1", page.Find(".CouponCodeTable").TextContent));
        Check(page, "Auto Apply");
        // Selects only 61wz, so the push's stores go from two to one, as the second assertion
        // below expects.
        PickStores(ctx, page, ".menu-items-list", "61wz");
        page.Find("#save-form-button").Click();
        Confirm(page, "EXECUTE this push NOW");

        page.WaitForAssertion(() => Assert.True(Db(ctx).CouponPushes.Single(p => p.PushId == pushId).Data.Object.IsAutoApply));
        Assert.Equal(new[] { "61wz" }, Db(ctx).CouponPushes.Single().DestinationStoresList);
    }

    [Fact]
    public void Coupons_StoresByCode_ListsTheStoresACodeIsActiveIn()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        Pushed(ctx);
        var page = Open(ctx);
        page.WaitForElement(".grd tbody .icon-more-horiz").Click();
        page.WaitForAssertion(() => page.FindAll("#coupon-push-ctxt-menu button").First(b => b.TextContent.Trim() == "Edit").Click());
        // Reads the last popup with its spaces removed, so the two store names are expected to
        // appear side by side as HillsideHarbor.
        page.WaitForElement("#DRINK1-active-id").Click();
        page.WaitForAssertion(() => Assert.Contains("HillsideHarbor", page.FindAll(".dxbl-popup").Last().TextContent.Replace(" ", "")));
    }

    [Fact]
    public void Coupons_Deactivate_RefusesAMissingHierarchyThenPushesTheDeactivation()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        Pushed(ctx);
        // A shared hierarchy with null folders is expected to make the server fail, as the error
        // asserted below shows. It is added and removed under Db.Lock because the server reads
        // this list while handling requests.
        var unreadable = new StoreHierarchyDTO { StoreHierarchyId = "99", Name = "Unreadable", Shared = true, HierarchyFolders = null! };
        lock (Db(ctx).Lock) Db(ctx).StoreHierarchies.Add(unreadable);
        var page = Open(ctx);
        page.WaitForElement(".grd tbody .icon-more-horiz").Click();
        page.WaitForAssertion(() => page.FindAll("#coupon-push-ctxt-menu button").First(b => b.TextContent.Contains("Deactivate Coupon")).Click());
        page.WaitForAssertion(() => Assert.Contains("The server ran into an error.", page.Find(".msgbox").TextContent));
        page.WaitForAssertion(() => page.FindAll(".dxbl-popup button").First(b => b.TextContent == "Cancel").Click());

        // With the bad hierarchy gone, the same menu item must now open the dialog with All Stores
        // offered.
        lock (Db(ctx).Lock) Db(ctx).StoreHierarchies.Remove(unreadable);
        page.Act(() => page.Find(".grd tbody .icon-more-horiz").Click());
        page.WaitForAssertion(() => page.FindAll("#coupon-push-ctxt-menu button").First(b => b.TextContent.Contains("Deactivate Coupon")).Click());
        page.WaitForAssertion(() => Assert.Contains("All Stores", page.Find(".dxbl-popup select").InnerHtml));
        // Deactivating before a hierarchy is picked must fail with the required-field message.
        page.WaitForAssertion(() => page.FindAll(".dxbl-popup button").First(b => b.TextContent == "Deactivate").Click());
        page.WaitForAssertion(() => Assert.Contains("The Hier field is required.", page.Markup));

        // Sets the dialog's last select to value 0, then selects store 1096284 in the tree under
        // .hier-list.
        page.FindAll(".dxbl-popup select").Last().Change("0");
        PickStores(ctx, page, ".hier-list", "1096284");
        page.FindAll(".dxbl-popup button").First(b => b.TextContent == "Deactivate").Click();

        // The deactivation is stored as a second push, next to the seeded one.
        page.WaitForAssertion(() => Assert.Equal(2, Db(ctx).CouponPushes.Count));
        var off = Db(ctx).CouponPushes.Last();
        Assert.Equal(BoolAttribAction.No, off.Data.Object.ActivationStatus);
        Assert.Equal(new[] { "1096284" }, off.DestinationStoresList);
        // CouponStates is indexed by coupon id and store key. Coupon 101 must now be inactive at
        // 1096284, and only that store was targeted.
        Assert.False(Db(ctx).CouponStates()[(101, "1096284")].Active);
    }

    /// <summary>
    /// Seeds a push, opens the store details page, and checks that submitting without a coupon is
    /// refused. It then picks Free Drink and submits, and the push's two stores show as 2 Active
    /// Stores. Both store details tests start from this state.
    /// </summary>
    static IRenderedComponent<MainLayout> ApplyStoreDetails(ConsoleTestContext ctx)
    {
        Pushed(ctx);
        var page = ctx.RenderPage<CouponStoreDetailsPage>();
        page.WaitForElement("#coupon-select-btn").Click();
        page.WaitForElement("#submit-btn").Click();
        page.WaitForAssertion(() => Assert.Contains("Require coupon.", page.Markup));
        page.WaitForAssertion(() => Pick(page, "#coupon-select-combo-box-input", "Free Drink"));
        page.WaitForAssertion(() => Assert.Contains("Free Drink", page.Find("#price-point-input").TextContent));
        page.Find("#submit-btn").Click();
        page.WaitForAssertion(() => Assert.Contains("2 Active Stores", page.Markup));
        return page;
    }

    [Fact]
    public void CouponStoreDetails_ShowsTheStoresOfAPushedCouponAndExportsThem()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        var page = ApplyStoreDetails(ctx);
        // The tree reaches the page only as the first argument of the createCouponTreeView JS
        // call, so it is read from bUnit's recorded invocations. The last call holds the current
        // tree.
        var tree = (IEnumerable<CouponDetailTreeItem>)ctx.JSInterop.Invocations.Last(x => x.Identifier == "createCouponTreeView").Arguments[0]!;
        Assert.Contains(tree, x => x.DisplayValue == "101 - Hillside");
        Assert.Contains(tree, x => x.DisplayValue == "102 - Harbor");

        page.FindAll("button").First(b => b.TextContent == "Export To").Click();
        page.FindAll("button").First(b => b.TextContent == "CSV").Click();
        // Export goes through JS: exactly one downloadCSVFile call, with the rows passed in
        // appendCSVContentToDownload calls. Here one call starts with the Harbor row, giving
        // store, coupon name and code in that order.
        page.WaitForAssertion(() => Assert.Single(ctx.JSInterop.Invocations, x => x.Identifier == "downloadCSVFile"));
        Assert.Contains(ctx.JSInterop.Invocations, x => x.Identifier == "appendCSVContentToDownload" && x.Arguments[0]!.ToString()!.StartsWith("102 - Harbor,Free Drink,DRINK1,"));

        page.FindAll("button").First(b => b.TextContent == "Print").Click();
        // Printing is checked only by the addIframeToDiv JS call having been made.
        Assert.Contains(ctx.JSInterop.Invocations, x => x.Identifier == "addIframeToDiv");
    }

    [Fact]
    public void CouponStoreDetails_EmailsTheStoresAfterRefusingAMissingAddress()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "132");
        var page = ApplyStoreDetails(ctx);
        page.FindAll("button").First(b => b.TextContent == "Email").Click();
        // Sending with no recipient must raise the required EmailTo error. The validation popup is
        // closed before the address is typed.
        page.WaitForElement("#update_html_btn").Click();
        page.WaitForAssertion(() => Assert.Contains("The EmailTo field is required.", page.Markup));
        page.Find("#close-validation-btn").Click();

        page.FindAll(".dxbl-popup input[type=text]").First().Change("carol@example.com");
        page.Find("#update_html_btn").Click();
        page.WaitForAssertion(() => Assert.Single(Db(ctx).SentMails));
        var mail = Db(ctx).SentMails.Single();
        Assert.Equal(new[] { "carol@example.com" }, mail.ToEmail);
        // The mail's attachment holds the same CSV rows as the export, here the Hillside row.
        Assert.Contains("101 - Hillside,Free Drink,DRINK1,", mail.AttachmentRaw);
    }
}
