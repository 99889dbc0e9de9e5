/*
 * Tests for the Campaigns page. A helper creates campaigns straight through ICampaignRepo for the
 * signed-in user's brand. The tests then render the page and drive its grid, editor and
 * performance popups. Where the markup alone cannot easily do a step, they set fields on the
 * component instance directly, such as _campaigns, _editCamp and EditCampaign. Results are checked
 * against the repository, the rendered markup and the JS interop calls the bUnit context records.
 */
using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Features.Marketing.Campaigns;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Campaign;
using Lib_Common.Shared.Model.Schedule;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class CampaignsTests
{
    /// <summary>
    /// Two store keys used both by the helper and by the simulated tree selection; the create test
    /// expects exactly these two stores on the saved campaign.
    /// </summary>
    static readonly string[] TwoStores = { "61wz", "1096284" };

    /// <summary>
    /// Skips the editor: stores an active recurring campaign on hierarchy "1" with customer type 1,
    /// SMS text and delivery at TimeSpan.Zero. It repeats every week on all seven days between
    /// start and end. The brand comes from AppStateService.User, and every caller renders the page
    /// before calling it.
    /// </summary>
    static async Task<CampaignDTO> CreateAsync(ConsoleTestContext ctx, string name, DateTime start, DateTime end)
    {
        var brandId = ctx.Services.GetRequiredService<AppStateService>().User.Brand.BrandId;
        return await ctx.Services.GetRequiredService<ICampaignRepo>().CreateCampaignAsync(new Campaign_CreateDTO
        {
            Name = name, BrandId = brandId, HierarchyId = "1", IsActive = true, Stores = TwoStores,
            CustomerTypes = new byte[] { 1 }, CommunicationMethod = CampaignCommMethod.SMS, TextMessage = "Hello", DeliveryTime = TimeSpan.Zero, DeliveryConfigTypeId = DeliveryConfigIdEnum.Recurring,
            DeliveryConfig = new DeliveryConfig_Recurring
            {
                StartDate = start, EndDate = end, Occurs = RecurrOccurencyEnum.Weekly,
                RecurrecyWeekly = new RecurrecyWeekly { EveryWeeks = 1, DaysOfWeek = Enum.GetValues<DayOfWeek>() }
            },
        });
    }

    [Fact]
    public async Task ListsTheBrandsCampaignsWithTheCustomSort()
    {
        using var ctx = new ConsoleTestContext();
        ctx.RenderPage<Campaigns>();
        // Zeta is created before Alpha, so the stored order is the reverse of the name order the
        // header click must produce.
        await CreateAsync(ctx, "Zeta list", DateTime.Today, DateTime.Today.AddDays(7));
        await CreateAsync(ctx, "Alpha list", DateTime.Today, DateTime.Today.AddDays(7));
        // RenderPage returns the layout; the page is rendered a second time after the inserts so
        // its list includes them, and FindComponent picks the Campaigns component inside.
        var cut = ctx.RenderPage<Campaigns>().FindComponent<Campaigns>();
        cut.WaitForAssertion(() => Assert.Contains("Zeta list", cut.Markup));
        await cut.FindAll("th").First(th => th.TextContent.StartsWith("Name")).ClickAsync(new());
        var names = cut.FindAll("tbody tr td:first-child").Select(td => td.TextContent).ToList();
        Assert.True(names.IndexOf("Alpha list") < names.IndexOf("Zeta list"));
        // Every campaign here has no coupon, so sorting by Coupon must still render the rows
        // instead of failing on missing values.
        await cut.FindAll("th").First(th => th.TextContent.StartsWith("Coupon")).ClickAsync(new()); // campaigns without a coupon sort too
        Assert.Contains("Zeta list", cut.Markup);
    }

    [Fact]
    public async Task CreatesAWeeklyEmailCampaignForTwoStoresAfterRefusingOneWithoutName()
    {
        using var ctx = new ConsoleTestContext();
        var layout = ctx.RenderPage<Campaigns>();
        var page = layout.FindComponent<Campaigns>();
        // Waits for the list to finish loading, so the add button works on a loaded page.
        page.WaitForAssertion(() => Assert.NotNull(page.Instance._campaigns));
        await page.Find("#add-campaign-btn").ClickAsync(new());
        // The Click sits inside WaitForAssertion so it is retried until the editor has rendered
        // the save button.
        page.WaitForAssertion(() => page.Find("#save-campaign-btn").Click());
        page.WaitForAssertion(() => Assert.Contains("The Campaign Name must be entered.", page.Markup));

        await page.Find(".camp-name").ChangeAsync(new() { Value = "Weekly mail" });
        await page.Find(".camp-email").ClickAsync(new());
        var camp = page.Instance._editCamp!;
        // Gives the edit model an email template with one en-US body directly, instead of through
        // the page.
        camp.EmailTemplate = new EmailTemplateDTO { Bodies = new[] { new EmailBodyDTO { GlobalCulture = new GlobalCultureDTO { CultureCode = "en-US" }, Json = "{}" } } };
        await page.Find(".camp-step-1").ClickAsync(new());
        await page.Find("select.camp-hier").ChangeAsync(new() { Value = "0" });
        var tree = page.WaitForElement("div.form-control[id]").Id; // the checkbox tree as the JS reports its checked stores
        // Sends the JSON the tree's script would send, run through the renderer's dispatcher with
        // InvokeAsync. It carries the tree id and both stores marked Selected.
        await layout.InvokeAsync(() => layout.Instance.TreeViewItemsSelectedChanged(System.Text.Json.JsonSerializer.Serialize(
            new { TreeView = tree, Items = TwoStores.Select(k => new { Id = k, ObjectType = ObjectType.Store, Selected = true }) })));
        Assert.Equal(2, camp.TreeDataItems.Count);
        // The customer type is picked on the model, not through a page control.
        camp.CustomerTypes[0].IsSelected = true;
        await page.Find(".camp-step-3").ClickAsync(new());
        page.WaitForAssertion(() => Assert.NotEmpty(page.FindAll(".camp-recurring")));
        await page.Find(".camp-recurring").ClickAsync(new());
        camp.RecObj.StartDate = DateTime.Today;
        camp.RecObj.EndDate = DateTime.Today.AddDays(30);
        await page.Find(".camp-occ-2").ClickAsync(new());
        await page.Find(".camp-weeks input").ChangeAsync(new() { Value = "1" });
        await page.Find($".camp-day-{DayOfWeek.Monday}").ChangeAsync(new() { Value = true });
        await page.Find("select.camp-time").ChangeAsync(new() { Value = "9" });
        await page.Find("#save-campaign-btn").ClickAsync(new());
        // A weekly recurring schedule is expected to show as "Recurring Weekly" in the grid row
        // once the save succeeds.
        page.WaitForAssertion(() => Assert.Contains("Recurring Weekly", page.Markup));

        var saved = (await ctx.Services.GetRequiredService<ICampaignRepo>().GetAllCampaignsAsync(camp.Component.AppState.User.Brand.BrandId)).Single(x => x.Name == "Weekly mail");
        Assert.Equal(2, saved.Stores.Count);
        Assert.Equal(DeliveryConfigIdEnum.Recurring, saved.DeliveryConfigTypeId);
    }

    [Fact]
    public async Task EditsAndDeletesACampaign()
    {
        using var ctx = new ConsoleTestContext();
        ctx.RenderPage<Campaigns>();
        var created = await CreateAsync(ctx, "Edit me", DateTime.Today, DateTime.Today.AddDays(7));
        var repo = ctx.Services.GetRequiredService<ICampaignRepo>();
        var page = ctx.RenderPage<Campaigns>().FindComponent<Campaigns>();
        page.WaitForAssertion(() => Assert.Contains("Edit me", page.Markup));
        // The row's edit button is clicked inside WaitForAssertion, which retries until the row
        // with the created name has rendered.
        page.WaitForAssertion(() => page.FindAll("tbody tr").First(tr => tr.TextContent.Contains("Edit me")).QuerySelector(".edit-campaign-btn")!.Click());
        page.WaitForAssertion(() => page.Find(".camp-name"));
        page.Find(".camp-name").Change("Edited");
        page.Find("#save-campaign-btn").Click();
        page.WaitForAssertion(() => Assert.Contains(page.FindAll("tbody tr"), tr => tr.TextContent.Contains("Edited")));
        // The rename is checked in the repository by the id CreateAsync returned, not only in the
        // grid.
        Assert.Equal("Edited", (await repo.GetCampaignByIdAsync(created.BrandId, created.CampaignId!.Value)).Name);

        page.WaitForAssertion(() => page.FindAll("tbody tr").First(tr => tr.TextContent.Contains("Edited")).QuerySelector(".delete-campaign-btn")!.Click());
        page.WaitForAssertion(() => Assert.DoesNotContain("Edited", page.Markup));
        Assert.DoesNotContain(await repo.GetAllCampaignsAsync(created.BrandId), x => x.CampaignId == created.CampaignId);
    }

    [Fact]
    public async Task ShowsRunsAndExportsPerformanceByStoreAndByTime()
    {
        using var ctx = new ConsoleTestContext();
        ctx.RenderPage<Campaigns>();
        // The run window is seven days, from 3 days ago to 3 days ahead, with delivery at
        // midnight. The test expects 4 past runs (the last three days and today) and 3 scheduled
        // ones (the next three days).
        await CreateAsync(ctx, "Ran daily", DateTime.Today.AddDays(-3), DateTime.Today.AddDays(3));
        var page = ctx.RenderPage<Campaigns>().FindComponent<Campaigns>();
        page.WaitForAssertion(() => Assert.Contains("Ran daily", page.Markup));
        page.WaitForAssertion(() => page.FindAll("tbody tr").First(tr => tr.TextContent.Contains("Ran daily")).QuerySelector(".runs-campaign-btn")!.Click());
        page.WaitForAssertion(() => Assert.Equal(4, page.FindAll(".past-runs .perf-store-btn").Count));
        Assert.Equal(3, page.FindAll(".sched-runs tbody tr").Count);

        page.WaitForAssertion(() => page.Find(".past-runs .perf-store-btn").Click());
        page.WaitForAssertion(() => Assert.Contains("Harbor", page.Markup));
        page.Find("#export-btn-perf-details").Click();
        // The export is seen only as a dxstub.saveFile interop call; its second argument must
        // contain a store's row, here "Hillside".
        page.WaitForAssertion(() => Assert.Contains(ctx.JSInterop.Invocations, i => i.Identifier == "dxstub.saveFile" && i.Arguments[1]!.ToString()!.Contains("Hillside")));

        page.Find("#close-popup-btn").Click();
        // The popup's export button must be gone after closing, so the next export is the time
        // popup's.
        page.WaitForAssertion(() => Assert.Empty(page.FindAll("#export-btn-perf-details")));
        page.Find(".past-runs .perf-time-btn").Click();
        page.WaitForAssertion(() => Assert.Contains("Morning", page.Markup));
        page.Find("#export-btn-perf-details").Click();
        // For the timing export, the first argument must start with "Campaign Timing" and the
        // second must contain a time row such as "Morning".
        page.WaitForAssertion(() => Assert.Contains(ctx.JSInterop.Invocations, i => i.Identifier == "dxstub.saveFile" && i.Arguments[0]!.ToString()!.StartsWith("Campaign Timing") && i.Arguments[1]!.ToString()!.Contains("Morning")));
    }

    [Fact]
    public void RefusesAWeeklyScheduleWithoutADay()
    {
        using var ctx = new ConsoleTestContext();
        var page = ctx.RenderPage<Campaigns>().FindComponent<Campaigns>().Instance;
        // Builds the edit model by hand, without opening the editor. RecObj and SpecObj are filled
        // in, and the schedule is weekly every 1 week.
        var weekly = new Campaigns.EditCampaign(page)
        {
            DeliveryConfigTypeId = DeliveryConfigIdEnum.Recurring, OccurEnum = RecurrOccurencyEnum.Weekly, _recurWeeks = 1,
            RecObj = new DeliveryConfig_Recurring(), SpecObj = new DeliveryConfig_SpecificDate(),
        };
        weekly._recurWeeklyDayCheckbox.Add(new Campaigns.DayWeekCheckBox { Day = DayOfWeek.Monday });
        // Only the attributes on _recurWeeks run here, yet the result depends on the day
        // checkboxes. With the single Monday box unchecked, validation fails. Checking that box
        // makes the same property valid.
        Assert.False(Validator.TryValidateProperty(weekly._recurWeeks, new ValidationContext(weekly) { MemberName = nameof(weekly._recurWeeks) }, new List<ValidationResult>()));
        weekly._recurWeeklyDayCheckbox[0].IsChecked = true;
        Assert.True(Validator.TryValidateProperty(weekly._recurWeeks, new ValidationContext(weekly) { MemberName = nameof(weekly._recurWeeks) }, new List<ValidationResult>()));
    }
}
