/*
 * Tests store management: assigning users to a store with its per-store monthly price, banking
 * details and their data-annotation checks, purchased features, and creating stores in the UI and
 * through the repository. UI steps run inside waits because lists and popups arrive
 * asynchronously. Saved results are confirmed by polling the repositories for up to 50 reads, 100
 * ms apart.
 */
using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Features.StoreList;
using App_ConsoleDx.Features.Stores;
using App_ConsoleDx.Models;
using App_ConsoleDx.Repos.Abstract;
using Lib_Common.Shared.Dto;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class StoresTests
{
    private const string Brand = "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b";

    /// <summary>
    /// index picks among several buttons with the same text.
    /// </summary>
    private static void Click(IRenderedComponent<Features.MainLayout.MainLayout> page, string text, int index = 0) =>
        page.Button(text, index).Click();

    /// <summary>
    /// Last match wins, so a row in a table later in the document, such as a popup's, is chosen
    /// over an earlier row with the same text.
    /// </summary>
    private static AngleSharp.Dom.IElement Row(IRenderedComponent<Features.MainLayout.MainLayout> page, string text) =>
        page.FindAll("tr").Last(r => r.TextContent.Contains(text));

    [Fact]
    public async Task StoreUsersShowTheirMonthlyPrice()
    {
        using var ctx = new ConsoleTestContext(roles: "108");
        var page = ctx.RenderPage<StoreList>();
        page.WaitForAssertion(() => Row(page, "Sacramento").QuerySelector("button")!.Click());
        // Shows the monthly price for one store before any user is selected.
        page.WaitForAssertion(() => Assert.Contains("Sacramento - $1.11 / Month / Store", page.Markup));
        Assert.Contains("The number of selected users: 0", page.Markup);

        // Search and tick are retried together, since the user's row appears only after the filter
        // re-renders the list.
        foreach (var email in new[] { "jdoe@company.example", "AliceSmith@email.com" })
            page.WaitForAssertion(() =>
            {
                page.FindAll("input[placeholder='Search...']").Last().Input(email);
                Row(page, email).QuerySelector("input[type=checkbox]")!.Change(true);
            });
        // Two ticked users at $1.11 each give $2.22.
        page.WaitForAssertion(() => Assert.Contains(" is $2.22", page.Markup));
        page.Find("#save-popup-button").Click();

        var repo = ctx.Services.GetRequiredService<IUserStoresRepo>();
        StoreUsersDTO saved;
        // Polls until two users are saved for store key 1114506.
        for (var i = 0; (saved = await repo.GetStoreUsersAsync(new StoreDTO { StoreKey = "1114506" })).Users!.Count < 2 && i < 50; i++)
            await Task.Delay(100);
        Assert.Equal(2, saved.Users!.Count);
    }

    [Theory]
    [InlineData("12345", "021000021", "First Bank", true)]
    [InlineData("12-345", "021000021", "First Bank", false)]
    [InlineData("12345", "", "First Bank", false)]
    public void BankingAcceptsOnlyDigitNumbersAndAName(string account, string routing, string bank, bool valid)
    {
        // The model is checked directly, without rendering a page.
        var model = new StoreBanking { AccountNumber = account, RoutingNumber = routing, BankName = bank };

        // validateAllProperties is true, so every attribute is checked and not only Required. The
        // dash in 12-345 fails the check, and so does an empty routing number.
        Assert.Equal(valid, Validator.TryValidateObject(model, new ValidationContext(model), null, true));
    }

    [Fact]
    public async Task BankingInfoIsSavedFromTheStoresPage()
    {
        using var ctx = new ConsoleTestContext(roles: "105");
        var page = ctx.RenderPage<Stores>();
        page.WaitForAssertion(() => Row(page, "Albany").QuerySelector("button")!.Click());
        page.WaitForAssertion(() => Click(page, "Banking Info"));
        page.WaitForAssertion(() => Assert.Contains("Banking Information", page.Markup));
        // The inputs come in the order account number, routing number, bank name.
        var inputs = page.FindComponent<StoreBankingInfo>().FindAll("input");
        inputs[0].Change("98-765");
        inputs[1].Change("021000021");
        inputs[2].Change("Second Bank");
        Click(page, "Save");
        page.WaitForAssertion(() => Assert.Contains("Attention", page.Markup));
        var repo = ctx.Services.GetRequiredService<IStoreRepo>();
        // The dashed account number is refused with an Attention message, and nothing is stored.
        Assert.Null(await repo.GetBankingInfoAsync("1400609"));

        // Inputs are found afresh after the re-render; only the account is corrected, and routing
        // and bank name are kept.
        page.FindComponent<StoreBankingInfo>().FindAll("input")[0].Change("98765");
        Click(page, "Save");

        StoreBankingDTO? saved = null;
        for (var i = 0; (saved = await repo.GetBankingInfoAsync("1400609")) == null && i < 50; i++)
            await Task.Delay(100);
        Assert.Equal(("98765", "Second Bank"), (saved!.AccountNumber, saved.BankName));
    }

    [Fact]
    public async Task PurchasedFeatureIsSaved()
    {
        using var ctx = new ConsoleTestContext(roles: "105");
        var page = ctx.RenderPage<Stores>();
        page.WaitForAssertion(() => Row(page, "Buffalo").QuerySelector("button")!.Click());
        // Ticks the Core Station feature once the store's features have loaded, then sets its
        // monthly cost.
        page.WaitForAssertion(() => Row(page, "Core Station").QuerySelector("input[type=checkbox]")!.Change(true));
        Row(page, "Core Station").QuerySelector("input[type=number]")!.Input("49.5");
        Click(page, "Save Features");

        var repo = ctx.Services.GetRequiredService<IStoreRepo>();
        Lib_Common.Shared.Model.StoreFeature core;
        // Polls until the feature is stored as purchased.
        for (var i = 0; !(core = (await repo.GetStoreByKeyAsync("1433195"))!.StoreFeatures.Single(x => x.Feature.Name == "Core Station")).Purchased && i < 50; i++)
            await Task.Delay(100);
        Assert.Equal((true, 49.5m), (core.Purchased, core.MonthlyCost));
    }

    [Fact]
    public void NewStoreGetsTheGroupOfItsAction()
    {
        using var ctx = new ConsoleTestContext(roles: "105");
        var page = ctx.RenderPage<Stores>();
        page.WaitForAssertion(() => Assert.Contains("Create Store", page.Markup), TimeSpan.FromSeconds(10));
        var form = page.Find("form");

        // The first input takes the store code and the second its name.
        form.QuerySelectorAll("input")[0].Change("901");
        form.QuerySelectorAll("input")[1].Change("Lakeside");
        Click(page, "Create Store");

        // The new store gets a group named after its code, so 901 gives "901 Menu", shown as an
        // input value.
        page.WaitForAssertion(() => Assert.Contains("901 Menu", page.FindAll("input").Select(x => x.GetAttribute("value"))), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task StoreWithoutNameIsRefused()
    {
        using var ctx = new ConsoleTestContext(roles: "105");

        // Goes straight to the repository, so the refusal comes from the server and not from the
        // form; the exception message names the missing field.
        var ex = await Assert.ThrowsAsync<Lib_Common.Shared.Exceptions.ApiException>(() =>
            ctx.Services.GetRequiredService<IStoreRepo>().CreateStoreAsync(new StorePos_CreateDTO { BrandId = Brand, StoreCode = "902" }));

        Assert.Contains("name", ex.Message);
    }
}
