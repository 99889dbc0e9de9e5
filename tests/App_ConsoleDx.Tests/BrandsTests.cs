/*
 * Tests for the Brands page, signed in as the admin. Each test clicks through the page's markup,
 * then checks the result by reading it back from the registered repositories instead of from the
 * page. One test types a feature's monthly cost and saves it. The other saves a new user with no
 * email, expects the validation message, then fills the email and a permission and saves again.
 */
using App_ConsoleDx.Features.Brands;
using App_ConsoleDx.Repos.Abstract;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class BrandsTests
{
    [Fact]
    public void Brands_SavesAFeaturePrice()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "105");
        var page = ctx.RenderPage<Brands>();
        page.Act(() => page.Find(".brand-features").Click());
        page.WaitForElement(".spin-right").Input("3.25");
        page.Find("#save-features-btn").Click();
        page.WaitForAssertion(() =>
        {
            var repo = ctx.Services.GetRequiredService<IBrandRepo>();
            // WaitForAssertion calls this callback again until it passes or times out, so the
            // async repository calls are forced to complete here with Task.Run and Result. The
            // first brand's first feature is the one the price is expected on.
            var brand = Task.Run(async () => await repo.GetBrandByIdAsync((await repo.GetBrandsAsync())[0].BrandId)).Result;
            Assert.Equal(3.25m, brand.BrandFeatures[0].MonthlyCost);
        });
    }

    [Fact]
    public void Brands_AddUser_RefusesAnEmptyEmailThenCreatesTheUser()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "105");
        var page = ctx.RenderPage<Brands>();
        page.Act(() => page.Find(".brand-add-user").Click());
        page.WaitForElement("#first-name-input").Change("Max");
        page.Find("#last-name-input").Change("Ray");
        // The footer buttons have no ids, so Save is found by its text; Act lets the render caused
        // by the click finish before the markup is read.
        page.Act(() => page.FindAll(".dxbl-popup-footer button").First(b => b.TextContent == "Save").Click());
        page.WaitForAssertion(() => Assert.Contains("The Email field is required.", page.Markup));

        page.Find("#email-input").Change("max.ray@mail.example");
        page.Find("#pos-perm-combobox").Change("0");
        page.Act(() => page.FindAll(".dxbl-popup-footer button").First(b => b.TextContent == "Save").Click());
        // The test passes once a user with this email shows up in IUserRepo, not when something
        // appears on the page.
        page.WaitForAssertion(() => Assert.Contains(Task.Run(() => ctx.Services.GetRequiredService<IUserRepo>().GetUsersAsync()).Result, u => u.Email == "max.ray@mail.example"));
    }
}
