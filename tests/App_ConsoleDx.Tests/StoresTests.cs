using System.ComponentModel.DataAnnotations;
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
