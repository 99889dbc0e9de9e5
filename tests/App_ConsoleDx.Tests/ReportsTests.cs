using System.Globalization;
using App_ConsoleDx.Features.MainLayout;
using App_ConsoleDx.Features.Reports.Core;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class ReportsTests
{
    /// <summary>
    /// A single ten-second limit used for every wait in this file.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

    private static IRenderedComponent<MainLayout> Open(ConsoleTestContext ctx, int reportId, string title)
    {
        // The report id is passed as the page's PageIndex parameter. The title in the periods
        // container confirms the right report loaded; for example, 101 gives Sales Summary.
        var page = ctx.RenderPage<Reports>(("PageIndex", reportId));
        page.WaitForAssertion(() => Assert.Equal(title, page.Find(".rp-periods-container > div").TextContent), Wait);
        return page;
    }

    /// <summary>Ticks stores in the hierarchy tree, as its script reports a selection.</summary>
    private static void SelectStores(ConsoleTestContext ctx, IRenderedComponent<MainLayout> page, params string[] keys)
    {
        page.WaitForAssertion(() => page.Find(".rp-stores div.form-control"), Wait);
        // The selection below is reported under this element's id, so it reaches that tree.
        var tree = page.Find(".rp-stores div.form-control").Id!;
        var items = keys.Select(k => new JSTreeItem { Id = k, ObjectType = ObjectType.Store }).ToList();
        // Unlike PickStores in CouponsTests, the ids here are bare store keys, and the call is not
        // awaited. The next line waits until ReportStores holds as many stores as keys were
        // passed.
        page.InvokeAsync(() => ctx.Services.GetRequiredService<TreeViewSelectedItemsService>().SelectedChanged(new JSTreeViewSelectedDTO { TreeView = tree, Items = items }));
        page.WaitForState(() => page.FindComponent<ReportStores>().Instance.GetSelectedStores().Count == keys.Length, Wait);
    }

    /// <summary>
    /// Selects the combos inside the periods container by their position in document order.
    /// </summary>
    private static AngleSharp.Dom.IElement Combo(IRenderedComponent<MainLayout> page, int index) => page.FindAll(".rp-periods-container select.form-select")[index];

    /// <summary>Acts on an element found afresh, again after a render that replaced it.</summary>
    private static void Do(IRenderedComponent<MainLayout> page, Func<AngleSharp.Dom.IElement> find, Action<AngleSharp.Dom.IElement> act) =>
        page.WaitForAssertion(() => act(find()), Wait);

    /// <summary>
    /// Clicking a period button runs the report; the tests read rows right after it with no other
    /// step.
    /// </summary>
    private static void Period(IRenderedComponent<MainLayout> page, string name) =>
        Do(page, () => page.FindAll(".rp-period-btn").First(b => b.TextContent == name), e => e.Click());

    /// <summary>
    /// Collects each row's td_text cells as strings. Rows without such cells are dropped, so an
    /// empty table gives an empty list.
    /// </summary>
    private static List<string[]> Rows(IRenderedComponent<MainLayout> page) =>
        page.FindAll("table.rp-table tbody tr").Select(r => r.QuerySelectorAll("td.td_text").Select(c => c.TextContent).ToArray()).Where(r => r.Length > 0).ToList();

    [Fact]
    public void OpensAReportWithItsTitleStoresAndFilters()
    {
        using var ctx = new ConsoleTestContext();

        // Report 201 lists the stores and offers a filter select that includes Delivery, all
        // without any store being ticked.
        var page = Open(ctx, 201, "Order Types");

        Assert.Contains("101 - Hillside", page.Markup);
        Assert.Contains("Delivery", page.Find("select.rp-filter").InnerHtml);
    }

    [Fact]
    public void RunWithoutStoresIsRefused()
    {
        using var ctx = new ConsoleTestContext();
        var page = Open(ctx, 101, "Sales Summary");

        Period(page, "Today");

        // With no store selected, the run is refused with a message and no rows appear.
        page.WaitForAssertion(() => Assert.Contains("Select a store hierarchy.", page.Markup), Wait);
        Assert.Empty(Rows(page));
    }

    [Fact]
    public void RunsForTwoStoresOverAPeriodAndSorts()
    {
        // CurrentCulture is process-wide, so it is restored in finally. The assembly attribute in
        // ConsoleTestContext keeps tests from running in parallel.
        var culture = CultureInfo.CurrentCulture;
        // A day-first culture, as a browser set to English (UK) gives.
        CultureInfo.CurrentCulture = new CultureInfo("en-GB");
        try
        {
            using var ctx = new ConsoleTestContext();
            var page = Open(ctx, 101, "Sales Summary");
            SelectStores(ctx, page, "61wz", "1096284");

            Period(page, "Last Week");

            // 14 rows are expected for the two stores over Last Week.
            page.WaitForAssertion(() => Assert.Equal(14, Rows(page).Count), Wait);
            // The period header splits into four words: weekday, date, 'to', date. Its date must
            // still read as MM/dd/yyyy under en-GB, and the weekday must match it. For example,
            // 01/15/2030 gives Tue.
            var period = page.FindAll("th").Select(h => h.TextContent.Split(' ')).First(p => p.Length == 4 && p[2] == "to");
            Assert.Equal(DateTime.ParseExact(period[1], "MM/dd/yyyy", CultureInfo.InvariantCulture).ToString("ddd"), period[0]);
            Assert.Contains("Hillside", page.Markup);
            Assert.Contains("Harbor", page.Markup);
            Do(page, () => page.FindAll("th").First(h => h.TextContent == "Orders"), e => e.Click());

            // After one click on the Orders header, column 1 parsed as integers must be in
            // ascending order.
            var orders = Rows(page).Select(r => int.Parse(r[1])).ToList();
            Assert.Equal(orders.Order(), orders);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void CsvReportIsDownloaded()
    {
        using var ctx = new ConsoleTestContext();
        var db = ctx.Server.Services.GetRequiredService<ConsoleServer.Db>();
        // A store name containing quotes checks CSV quoting: each field is quoted and inner quotes
        // are doubled. So Harbor "Dock" Side becomes "Harbor ""Dock"" Side".
        lock (db.Lock) db.Stores.First(s => s.StoreKey == "1096284").Name = "Harbor \"Dock\" Side";
        var page = Open(ctx, 102, "Sales Export");
        SelectStores(ctx, page, "61wz", "1096284");

        Period(page, "Today");

        // Report 102 downloads its content instead of drawing a table. The rows arrive as
        // appendCSVContentToDownload calls.
        page.WaitForAssertion(() => ctx.JSInterop.VerifyInvoke("downloadCSVFile"), Wait);
        Assert.Contains(ctx.JSInterop.Invocations["appendCSVContentToDownload"], i => ((string)i.Arguments[0]!).Contains("\"Hillside\""));
        Assert.Contains(ctx.JSInterop.Invocations["appendCSVContentToDownload"], i => ((string)i.Arguments[0]!).Contains("\"Harbor \"\"Dock\"\" Side\""));
    }

    [Fact]
    public void EmailsTheReportAfterAFailedSendShowsItsError()
    {
        using var ctx = new ConsoleTestContext();
        // Gives HtmlToTable a result, because loose JS mode would otherwise return null for it.
        ctx.JSInterop.Setup<string>("HtmlToTable").SetResult("<table></table>");
        var page = Open(ctx, 101, "Sales Summary");
        SelectStores(ctx, page, "61wz");
        Period(page, "Today");
        page.WaitForAssertion(() => Assert.NotEmpty(Rows(page)), Wait);

        Do(page, () => page.FindAll("button").First(b => b.TextContent.Contains("Email")), e => e.Click());
        page.WaitForAssertion(() => Assert.NotEmpty(page.FindAll("textarea")), Wait);
        // The second-to-last input takes the recipient. Later it is changed from this bad address
        // to a valid one.
        Do(page, () => page.FindAll("input")[^2], e => e.Change("not-an-address"));
        Do(page, () => page.FindAll("input")[^1], e => e.Change("Sales"));
        Do(page, () => page.FindAll("textarea")[^1], e => e.Change("Attached."));
        Do(page, () => page.FindAll("button").First(b => b.TextContent == "Send"), e => e.Click());
        // Waits until the send is no longer in progress before checking its outcome.
        page.WaitForState(() => !ctx.Services.GetRequiredService<AppStateService>().InProgress, Wait);

        // A failed send shows the server's error in a message box and shows no toast. The email
        // form, with its textarea, stays open so the mail can be sent again.
        page.WaitForAssertion(() => Assert.Contains("Invalid recipient address.", page.Find(".msgbox-body").TextContent), Wait);
        Assert.Empty(ctx.JSInterop.Invocations["renderToast"]);
        Assert.NotEmpty(page.FindAll("textarea"));

        Do(page, () => page.FindAll("input")[^2], e => e.Change("boss@example.com"));
        Do(page, () => page.FindAll("button").First(b => b.TextContent == "Send"), e => e.Click());
        page.WaitForAssertion(() => ctx.JSInterop.VerifyInvoke("renderToast"), Wait);
    }

    [Fact]
    public void MenuParametersNarrowTheReport()
    {
        using var ctx = new ConsoleTestContext();
        var page = Open(ctx, 103, "Menu Item Sales");
        SelectStores(ctx, page, "61wz");
        page.WaitForAssertion(() => Assert.Contains("Drinks", Combo(page, 0).InnerHtml), Wait);

        // The second combo's options depend on the first: Soda must appear only after Drinks is
        // picked.
        Do(page, () => Combo(page, 0), e => e.Change(e.QuerySelectorAll("option").First(o => o.TextContent == "Drinks").GetAttribute("value")));
        page.WaitForAssertion(() => Assert.Contains("Soda", Combo(page, 1).InnerHtml), Wait);
        Do(page, () => Combo(page, 1), e => e.Change(e.QuerySelectorAll("option").First(o => o.TextContent == "Soda").GetAttribute("value")));
        // This report is run with the run button instead of a period button.
        Do(page, () => page.Find("button.run-button"), e => e.Click());

        page.WaitForAssertion(() => Assert.Single(Rows(page)), Wait);
        Assert.Equal("Soda", Rows(page)[0][0]);
    }

    [Fact]
    public void ChallengeListNarrowsTheReport()
    {
        using var ctx = new ConsoleTestContext();
        var page = Open(ctx, 104, "Challenge Results");
        SelectStores(ctx, page, "61wz", "1096284");
        page.WaitForAssertion(() => Assert.Contains("Fast Delivery", page.Markup), Wait);

        Do(page, () => page.FindAll("select").First(s => s.InnerHtml.Contains("Fast Delivery")), e => e.Change(e.QuerySelectorAll("option").First(o => o.TextContent == "Fast Delivery").GetAttribute("value")));
        Period(page, "Today");

        // The chosen challenge narrows the result to two rows, each with Fast Delivery in column
        // 1.
        page.WaitForAssertion(() => Assert.Equal(2, Rows(page).Count), Wait);
        Assert.All(Rows(page), r => Assert.Equal("Fast Delivery", r[1]));
    }

    [Fact]
    public void DispersionMapPlacesTheStoreAndItsOrders()
    {
        using var ctx = new ConsoleTestContext();
        // The map's script is loaded as a JS module. Setting that module up lets its calls, such
        // as reloadMarkers, be recorded.
        var map = ctx.JSInterop.SetupModule("./js/disperasionMap.js");
        var page = Open(ctx, 150087, "Dispersion Map");
        page.WaitForAssertion(() => page.FindAll(".rp-store").First(s => s.TextContent == "101 - Hillside"), Wait);

        Do(page, () => page.FindAll(".rp-store").First(s => s.TextContent == "101 - Hillside"), e => e.Click());
        Period(page, "Today");

        // The latest markers, as a reload without orders may come between two with them.
        page.WaitForAssertion(() =>
        {
            // The markers arrive as a JSON string. At least three are expected, and the first must
            // carry a latitude.
            var markers = Newtonsoft.Json.Linq.JArray.Parse((string)map.Invocations["reloadMarkers"].Last().Arguments[0]!);
            Assert.True(markers.Count >= 3);
            Assert.NotNull((double?)markers[0]["Location"]!["Lat"]);
        }, Wait);
    }
}
