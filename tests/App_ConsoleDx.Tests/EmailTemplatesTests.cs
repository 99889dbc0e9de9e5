/*
 * Tests the email templates page: listing and filtering by name and tag, adding a template, the
 * row menu actions (view, edit, copy, delete, recover), and the name-length rule on the model.
 * Templates come either from the client repo (`CreateAsync`) or are written straight into the
 * server Db (`Seeded`). The page saves asynchronously, so server-side checks either poll with
 * `Until` or wait until `AppStateService.InProgress` turns false. Each test uses its own
 * `ConsoleTestContext`.
 */
using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Features.EmailTemplates;
using App_ConsoleDx.Features.MainLayout;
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
    /// <summary>
    /// Creates through the client `IEmailTemplatesRepo` for the current user's brand and returns
    /// the id that `CreateTemplateAsync` yields. The subject is stored as a JSON array of
    /// `LocalizedText`.
    /// </summary>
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
        // Reads once, then polls at most 50 more times, 50 ms apart (about 2.5 s), before
        // asserting; the last value read is returned.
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
        // Narrows the layout to the `EmailTemplates` component itself, so later finds and markup
        // cover only the page.
        var page = ctx.RenderPage<EmailTemplates>().FindComponent<EmailTemplates>();
        page.WaitForAssertion(() => Assert.NotEmpty(page.FindAll(".grid-email-template-list")));
        return page;
    }

    [Fact]
    public async Task ListsAndFiltersTemplatesByNameAndTagAndCreatesATag()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        // Rendered once before `CreateAsync`, which reads the user's brand from `AppStateService`.
        ctx.RenderPage<EmailTemplates>();
        await CreateAsync(ctx, "Spring sale", 1);
        await CreateAsync(ctx, "Hello there", 2);
        var page = Page(ctx);
        page.WaitForAssertion(() => Assert.Contains("Hello there", page.Markup));

        // Typing "spring" must hide "Hello there" and keep "Spring sale", so the name filter
        // ignores case.
        page.Find("input.form-control[placeholder]").Input("spring");
        page.WaitForAssertion(() => Assert.DoesNotContain("Hello there", page.Markup));
        Assert.Contains("Spring", page.Markup);
        page.Find("input.form-control[placeholder]").Input("");
        // Filtering by the Welcome tag must hide "Spring sale", which was created with tag 1.
        page.Find(".dxbl-tagbox input").Change("Welcome");
        page.WaitForAssertion(() => Assert.DoesNotContain("Spring sale", page.Markup));

        // A tag name not yet known is created by the page; the server's tag list is polled until
        // "Fresh tag" appears.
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
        // Saving the empty form must produce validation messages before anything is filled in.
        page.WaitForAssertion(() => page.Find("#save-template-btn").Click());
        page.WaitForAssertion(() => Assert.NotEmpty(page.FindAll(".validation-message")));

        page.Find(".tpl-name").Change("New letter");
        // `"0"` is the value of the first option in the template type select.
        page.Find("select.tpl-type").Change("0");
        page.FindAll(".dxbl-tagbox input").Last().Change("Promotion");
        page.Find(".tpl-subject-en").Change("Hello");
        page.Find(".en-US textarea").Change("<p>Hi {first_name}</p>");
        page.Find(".es-MX textarea").Change("<p>Hola</p>");
        page.Find("#save-template-btn").Click();

        var brandId = ctx.Services.GetRequiredService<AppStateService>().User.Brand.BrandId;
        var repo = ctx.Services.GetRequiredService<IEmailTemplatesRepo>();
        // Polls until the new template is listed, then takes it by name; the body count checks
        // that both cultures' bodies were saved.
        var saved = (await Until(() => repo.FilterActiveTemplatesAsync(brandId, true, true), ts => ts.Any(t => t.Name == "New letter"))).Single(t => t.Name == "New letter");
        Assert.Equal(2, saved.Bodies.Count());
        Assert.Contains("Promotion", saved.TemplateTagNames);

        // The name filter that follows still finds the new template.
        page.WaitForAssertion(() => Assert.Contains("New letter", page.Find("tbody").TextContent));
        // The name filter must still find the template after the list reloads.
        page.Find("input.form-control[placeholder]").Input("letter");
        page.WaitForAssertion(() => Assert.Contains("New letter", page.Find("tbody").TextContent));
    }

    /// <summary>Stores a template on the server, then opens the page and waits for its load.</summary>
    static IRenderedComponent<MainLayout> Seeded(ConsoleTestContext ctx, string name, bool deleted = false)
    {
        // Writes straight into the server Db under `ConsoleServer.Db.BrandId`, with no page
        // involved, so the page's first load already contains it.
        ctx.Server.Services.GetRequiredService<ConsoleServer.Db>().SaveEmailTemplate(new EmailTemplateDTO
        {
            Name = name, BrandId = ConsoleServer.Db.BrandId, EmailTemplateTypeId = 1, IsDeleted = deleted,
            Subject = JsonConvert.SerializeObject(new[] { new LocalizedText { LanguageCode = "en-US", Text = "Hi" } }),
            TemplateTags = new[] { new TemplateTag { TagId = 1 } },
            Bodies = new[] { new EmailBodyDTO { GlobalCulture = new GlobalCultureDTO { CultureCode = "en-US" }, Html = $"<p>{name} body</p>" } },
        });
        var layout = ctx.RenderPage<EmailTemplates>();
        // The grid shows once the page has started loading; the load ends with InProgress false.
        layout.WaitForAssertion(() => Assert.NotEmpty(layout.FindAll(".grid-email-template-list")));
        layout.WaitForState(() => !ctx.Services.GetRequiredService<AppStateService>().InProgress);
        return layout;
    }

    /// <summary>Opens the row's menu and clicks the item; this returns once the list has reloaded.</summary>
    static async Task MenuAsync(IRenderedComponent<MainLayout> layout, string row, string item)
    {
        layout.WaitForAssertion(() => layout.FindAll("tbody tr").Single(tr => tr.TextContent.Contains(row)).QuerySelector(".icon-more-horiz")!.Click());
        AngleSharp.Dom.IElement? button = null;
        // The button is found inside the retry and awaited outside it, so the click handler runs
        // to completion before returning.
        layout.WaitForAssertion(() => button = layout.FindAll(".dxbl-context-menu button").First(b => b.TextContent.Trim() == item));
        await button!.ClickAsync(new());
    }

    /// <summary>Answers Yes and waits for the action and the list's reload after it.</summary>
    static void Confirm(ConsoleTestContext ctx, IRenderedComponent<MainLayout> layout)
    {
        // Clicks the first footer button, taken as Yes, then waits until the action and the reload
        // clear `InProgress`.
        layout.Find(".msgbox-footer button").Click();
        layout.WaitForState(() => !ctx.Services.GetRequiredService<AppStateService>().InProgress);
    }

    /// <summary>
    /// `Single` throws if no stored template, or more than one, has this name.
    /// </summary>
    static EmailTemplateDTO Stored(ConsoleTestContext ctx, string name) =>
        ctx.Server.Services.GetRequiredService<ConsoleServer.Db>().EmailTemplates.Single(t => t.Name == name);

    [Fact]
    public async Task ViewsATemplatesBodies()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        var layout = Seeded(ctx, "Menu row");

        await MenuAsync(layout, "Menu row", "View");

        // The view shows the body as an iframe's `srcdoc`, so the stored HTML is compared exactly.
        layout.WaitForAssertion(() => Assert.Equal("<p>Menu row body</p>", layout.Find(".view-body-en").GetAttribute("srcdoc")));
    }

    [Fact]
    public async Task EditsATemplatesSubject()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        var layout = Seeded(ctx, "Menu row");

        await MenuAsync(layout, "Menu row", "Edit");
        // The edit form must prefill the English subject from the stored JSON before it is
        // changed.
        layout.WaitForAssertion(() => Assert.Equal("Hi", layout.Find(".tpl-subject-en").GetAttribute("value")));
        layout.Find(".tpl-subject-en").Change("Changed subject");
        layout.Find("#save-template-btn").Click();

        layout.WaitForAssertion(() => Assert.Contains("Changed subject", Stored(ctx, "Menu row").Subject));
        // Changing the subject must leave the English body as it was.
        Assert.Contains("Menu row body", Stored(ctx, "Menu row").Bodies.Single(b => b.GlobalCulture.CultureCode == "en-US").Html);
    }

    [Fact]
    public async Task ClonesATemplate()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        var layout = Seeded(ctx, "Menu row");

        await MenuAsync(layout, "Menu row", "Copy");
        Confirm(ctx, layout);

        // The copy appears under the source name with " (copy)" appended and is stored as not
        // deleted.
        layout.WaitForAssertion(() => Assert.Contains(layout.FindAll("tbody tr"), tr => tr.TextContent.Contains("Menu row (copy)")));
        Assert.False(Stored(ctx, "Menu row (copy)").IsDeleted);
    }

    [Fact]
    public async Task DeletesATemplate()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        var layout = Seeded(ctx, "Menu row");

        await MenuAsync(layout, "Menu row", "Delete");
        Confirm(ctx, layout);

        // Deletion hides the row yet keeps the template, marked `IsDeleted`.
        layout.WaitForAssertion(() => Assert.Empty(layout.FindAll("tbody tr")));
        Assert.True(Stored(ctx, "Menu row").IsDeleted);
    }

    [Fact]
    public async Task RecoversADeletedTemplate()
    {
        using var ctx = new ConsoleTestContext(ConsoleTestContext.AdminId, "113");
        var layout = Seeded(ctx, "Menu row", deleted: true);
        // The Deleted button switches the list to deleted templates, where the seeded row appears.
        layout.WaitForAssertion(() => layout.FindAll("button").Single(b => b.TextContent == "Deleted").Click());

        await MenuAsync(layout, "Menu row", "Recover");
        Confirm(ctx, layout);

        layout.WaitForAssertion(() => Assert.Contains(layout.FindAll("tbody tr"), tr => tr.TextContent.Contains("Menu row")));
        Assert.False(Stored(ctx, "Menu row").IsDeleted);
    }

    [Fact]
    public void RefusesATemplateNameLongerThan60Characters()
    {
        // 61 characters is one over the limit. The other required members are filled so that the
        // name is the only failure.
        var template = new EmailTemplate { Name = new string('x', 61), SubjectEn = "s", EmailTemplateType = new KeyedItemDTO() };
        var errors = new List<ValidationResult>();
        Assert.False(Validator.TryValidateObject(template, new ValidationContext(template), errors, true));
        // `errors.Single()` also proves no other member failed validation.
        Assert.Equal(nameof(EmailTemplate.Name), errors.Single().MemberNames.Single());
    }
}
