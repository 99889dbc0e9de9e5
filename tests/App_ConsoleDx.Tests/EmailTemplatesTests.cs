using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Features.EmailTemplates;
using App_ConsoleDx.Models.EmailTemplates;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.EmailTemplates;
using Lib_Common.Shared.Model.Localization;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace App_ConsoleDx.Tests;

public class EmailTemplatesTests
{
    static async Task<int> CreateAsync(ConsoleTestContext ctx, string name, int tagId)
    {
        var brandId = ctx.Services.GetRequiredService<AppStateService>().User.Brand.BrandId;
        return await ctx.Services.GetRequiredService<IEmailTemplatesRepo>().CreateTemplateAsync(new EmailTemplateDTO
        {
            Name = name, BrandId = brandId, EmailTemplateTypeId = 1, Subject = JsonConvert.SerializeObject(new[] { new LocalizedText { LanguageCode = "en-US", Text = "Hi" } }),
            TemplateTags = new[] { new TemplateTag { TagId = tagId } },
            Bodies = new[] { new EmailBodyDTO { GlobalCulture = new GlobalCultureDTO { CultureCode = "en-US" }, Html = $"<p>{name} body</p>" } },
        });
    }

    /// <summary>Reads from the server until the check holds (the page saves asynchronously).</summary>
    static async Task<T> Until<T>(Func<Task<T>> read, Func<T, bool> check)
    {
        var value = await read();
        for (var i = 0; i < 50 && !check(value); i++)
        {
            await Task.Delay(50);
            value = await read();
        }
        Assert.True(check(value));
        return value;
    }

    static IRenderedComponent<EmailTemplates> Page(ConsoleTestContext ctx)
    {
        var page = ctx.RenderPage<EmailTemplates>().FindComponent<EmailTemplates>();
        page.WaitForAssertion(() => Assert.NotEmpty(page.FindAll(".grid-email-template-list")));
        return page;
    }

    [Fact]
    public async Task ListsAndFiltersTemplatesByNameAndTagAndCreatesATag()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        ctx.RenderPage<EmailTemplates>();
        await CreateAsync(ctx, "Spring sale", 1);
        await CreateAsync(ctx, "Hello there", 2);
        var page = Page(ctx);
        page.WaitForAssertion(() => Assert.Contains("Hello there", page.Markup));

        page.Find("input.form-control[placeholder]").Input("spring");
        page.WaitForAssertion(() => Assert.DoesNotContain("Hello there", page.Markup));
        Assert.Contains("Spring", page.Markup);
        page.Find("input.form-control[placeholder]").Input("");
        page.Find(".dxbl-tagbox input").Change("Welcome");
        page.WaitForAssertion(() => Assert.DoesNotContain("Spring sale", page.Markup));

        page.Find(".dxbl-tagbox input").Change("Fresh tag");
        var brandId = ctx.Services.GetRequiredService<AppStateService>().User.Brand.BrandId;
        await Until(() => ctx.Services.GetRequiredService<IEmailTemplatesRepo>().GetTagsAsync(brandId), tags => tags.Any(t => t.Name == "Fresh tag"));
    }

    [Fact]
    public async Task AddsATemplateWithTagAndBothBodiesAfterRefusingOneWithoutName()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        var page = Page(ctx);
        page.Find("#add-email-template-btn").Click();
        page.WaitForAssertion(() => page.Find("#save-template-btn").Click());
        page.WaitForAssertion(() => Assert.NotEmpty(page.FindAll(".validation-message")));

        page.Find(".tpl-name").Change("New letter");
        page.Find("select.tpl-type").Change("0");
        page.FindAll(".dxbl-tagbox input").Last().Change("Promotion");
        page.Find(".tpl-subject-en").Change("Hello");
        page.Find(".en-US textarea").Change("<p>Hi {first_name}</p>");
        page.Find(".es-MX textarea").Change("<p>Hola</p>");
        page.Find("#save-template-btn").Click();

        var brandId = ctx.Services.GetRequiredService<AppStateService>().User.Brand.BrandId;
        var repo = ctx.Services.GetRequiredService<IEmailTemplatesRepo>();
        var saved = (await Until(() => repo.FilterActiveTemplatesAsync(brandId, true, true), ts => ts.Any(t => t.Name == "New letter"))).Single(t => t.Name == "New letter");
        Assert.Equal(2, saved.Bodies.Count());
        Assert.Contains("Promotion", saved.TemplateTagNames);
    }

    [Fact]
    public void RefusesATemplateNameLongerThan60Characters()
    {
        var template = new EmailTemplate { Name = new string('x', 61), SubjectEn = "s", EmailTemplateType = new KeyedItemDTO() };
        var errors = new List<ValidationResult>();
        Assert.False(Validator.TryValidateObject(template, new ValidationContext(template), errors, true));
        Assert.Equal(nameof(EmailTemplate.Name), errors.Single().MemberNames.Single());
    }
}
