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

    private static void Click(IRenderedComponent<Features.MainLayout.MainLayout> page, string text, int index = 0) =>
        page.FindAll("button").Where(b => b.TextContent.Trim() == text).ElementAt(index).Click();

    [Fact]
    public async Task StoreUsersShowTheirMonthlyPrice()
    {
        using var ctx = new ConsoleTestContext(roles: "108");
        var users = (await ctx.Services.GetRequiredService<IUserRepo>().GetUsersAsync())!.Take(2).Select(x => x.Id).ToList();
        await ctx.Services.GetRequiredService<IUserStoresRepo>().SaveStoreUsersAsync(new StoreUsersDTO { StoreKey = "1114506", Users = users });
        var page = ctx.RenderPage<StoreList>();
        page.WaitForAssertion(() => Assert.Contains("Sacramento", page.Markup), TimeSpan.FromSeconds(10));

        page.FindAll("tr").First(r => r.TextContent.Contains("Sacramento")).QuerySelectorAll("button").First(b => b.TextContent.Trim() == "Users").Click();

        page.WaitForAssertion(() => Assert.Contains("Sacramento - $1.11 / Month / Store", page.Markup), TimeSpan.FromSeconds(10));
        Assert.Contains("The number of selected users: 2", page.Markup);
        Assert.Contains(" is $2.22", page.Markup);
    }

    [Theory]
    [InlineData("12345", "021000021", "First Bank", true)]
    [InlineData("12-345", "021000021", "First Bank", false)]
    [InlineData("12345", "", "First Bank", false)]
    public void BankingAcceptsOnlyDigitNumbersAndAName(string account, string routing, string bank, bool valid)
    {
        var model = new StoreBanking { AccountNumber = account, RoutingNumber = routing, BankName = bank };

        Assert.Equal(valid, Validator.TryValidateObject(model, new ValidationContext(model), null, true));
    }

    [Fact]
    public void BankingInfoIsSavedFromTheStoresPage()
    {
        using var ctx = new ConsoleTestContext(roles: "105");
        var page = ctx.RenderPage<Stores>();
        page.WaitForAssertion(() => Assert.Contains("Albany", page.Markup), TimeSpan.FromSeconds(10));
        page.FindAll("tr").First(r => r.TextContent.Contains("Albany")).QuerySelector("button")!.Click();
        page.WaitForAssertion(() => Click(page, "Banking Info"));
        page.WaitForAssertion(() => Assert.Contains("Banking Information", page.Markup));

        var inputs = page.FindComponent<StoreBankingInfo>().FindAll("input");
        inputs[0].Change("98765");
        inputs[1].Change("021000021");
        inputs[2].Change("Second Bank");
        Click(page, "Save");

        var repo = ctx.Services.GetRequiredService<IStoreRepo>();
        page.WaitForAssertion(() => Assert.Equal("Second Bank", repo.GetBankingInfoAsync("1400609").Result!.BankName), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void PurchasedFeatureIsSaved()
    {
        using var ctx = new ConsoleTestContext(roles: "105");
        var page = ctx.RenderPage<Stores>();
        page.WaitForAssertion(() => Assert.Contains("Buffalo", page.Markup), TimeSpan.FromSeconds(10));
        page.FindAll("tr").First(r => r.TextContent.Contains("Buffalo")).QuerySelector("button")!.Click();
        page.WaitForAssertion(() => Assert.Contains("Core Station", page.Markup));

        page.FindAll("tr").First(r => r.TextContent.Contains("Core Station")).QuerySelector("input[type=checkbox]")!.Change(true);
        Click(page, "Save Features");

        var repo = ctx.Services.GetRequiredService<IStoreRepo>();
        page.WaitForAssertion(() => Assert.True(repo.GetStoreByKeyAsync("1433195").Result!.StoreFeatures.Single(x => x.Feature.Name == "Core Station").Purchased), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public void NewStoreGetsTheGroupOfItsAction()
    {
        using var ctx = new ConsoleTestContext(roles: "105");
        var page = ctx.RenderPage<Stores>();
        page.WaitForAssertion(() => Assert.Contains("Create Store", page.Markup), TimeSpan.FromSeconds(10));
        var form = page.Find("form");

        form.QuerySelectorAll("input")[0].Change("901");
        form.QuerySelectorAll("input")[1].Change("Lakeside");
        Click(page, "Create Store");

        page.WaitForAssertion(() => Assert.Contains("901 Menu", page.FindAll("input").Select(x => x.GetAttribute("value"))), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task StoreWithoutNameIsRefused()
    {
        using var ctx = new ConsoleTestContext(roles: "105");

        var ex = await Assert.ThrowsAsync<Lib_Common.Shared.Exceptions.ApiException>(() =>
            ctx.Services.GetRequiredService<IStoreRepo>().CreateStoreAsync(new StorePos_CreateDTO { BrandId = Brand, StoreCode = "902" }));

        Assert.Contains("name", ex.Message);
    }
}
