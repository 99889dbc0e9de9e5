/*
 * Drives the surveys page through its rendered markup. Each test builds a fresh
 * ConsoleTestContext, seeds surveys through ISurveyRepo when it needs existing rows, then renders
 * the page inside MainLayout and clicks, changes, drags and drops elements. Results are checked
 * both in the markup and by reading back through the same repository. Saves are not awaited by the
 * test, so StoredAsync polls until the row appears. Lookups go through Wait or WaitForAssertion so
 * they are retried until a re-render produces the element. The last test checks the body
 * validation rule on the edit model directly, without any clicking.
 */
using System.ComponentModel.DataAnnotations;
using AngleSharp.Dom;
using App_ConsoleDx.Features.MainLayout;
using App_ConsoleDx.Features.Surveys.Surveys;
using App_ConsoleDx.Models.Misc;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Services;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Microsoft.Extensions.DependencyInjection;

namespace App_ConsoleDx.Tests;

public class SurveysTests
{
    /// <summary>
    /// Every seeded and queried survey uses this brand, so SeedAsync, StoredAsync and the
    /// assertions all see the same rows.
    /// </summary>
    private const string Brand = "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b";

    /// <summary>
    /// Smallest create payload: the four text JSON fields are empty arrays and the body starts with
    /// no items for callers to fill. IsActive defaults to false, which
    /// OnlyAnInactiveSurveyIsDeleted relies on for the survey it deletes.
    /// </summary>
    private static Survey_CreateDTO NewSurvey(string name, bool active = false) => new()
    {
        BrandId = Brand, Name = name, IsActive = active, SurveyTypeId = 1,
        MessageReceiptJson = "[]", InviteTextJson = "[]", ReminderTextJson = "[]", ResponseTextJson = "[]",
        Body = new SurveyBodyDTO()
    };

    /// <summary>Stores a survey whose body asks the brand's first question.</summary>
    private static async Task<SurveyDTO> SeedAsync(ConsoleTestContext ctx, string name, bool active = false)
    {
        var repo = ctx.Services.GetRequiredService<ISurveyRepo>();
        // First throws when the brand lists no questions, so seeding fails here rather than
        // storing an empty body.
        var question = (await repo.GetSurveyQuestionsAsync(Brand))!.First();
        var dto = NewSurvey(name, active);
        dto.Body.Items.Add(new SurveyBodyItem_QuestionDTO { Question = question, QuestionId = question.SurveyQuestionId });
        // The returned DTO carries the assigned SurveyId, which EditedSurveyIsSaved uses to find
        // the edited row.
        return (await repo.CreateSurveyAsync(dto))!;
    }

    /// <summary>The page once its list is loaded (the grid edits rows of its data's type).</summary>
    private static IRenderedComponent<MainLayout> OpenPage(ConsoleTestContext ctx, string shown = "")
    {
        var page = ctx.RenderPage<Surveys>();
        // Waits for the component's list field before looking at markup, so no test acts on a grid
        // that has not loaded yet.
        page.WaitForAssertion(() => Assert.NotNull(page.FindComponent<Surveys>().Instance._surveys));
        // With the default empty string this Contains always passes, so callers that name no
        // survey only wait for the load.
        page.WaitForAssertion(() => Assert.Contains(shown, page.Markup));
        return page;
    }

    private static void RowMenu(IRenderedComponent<MainLayout> page, string survey, string item)
    {
        // Takes the first table row whose text contains the name; if one survey's name contains
        // another's, whichever row comes first is used.
        page.FindAll("tr").First(r => r.TextContent.Contains(survey)).QuerySelector(".icon-more-horiz")!.Click();
        // The dropdown items exist only after the menu has re-rendered, so the lookup is retried
        // through Wait before the click.
        Wait(page, () => page.FindAll("button.dropdown-item").First(b => b.TextContent.Contains(item))).Click();
    }

    /// <summary>What find gives once it stops throwing.</summary>
    private static T Wait<T>(IRenderedComponent<MainLayout> page, Func<T> find)
    {
        T found = default!;
        // WaitForAssertion reruns the lambda until it stops throwing, so an exception from find,
        // such as First with no match, counts as not yet; found keeps the first result that
        // succeeded.
        page.WaitForAssertion(() => found = find());
        return found;
    }

    /// <summary>
    /// Matches the option by its visible text but sends its value attribute as the change event's
    /// value.
    /// </summary>
    private static void Pick(IElement select, string text) =>
        select.Change(select.QuerySelectorAll("option").First(o => o.TextContent.Contains(text)).GetAttribute("value"));

    /// <summary>
    /// A select is identified by an option text it contains; nth tells apart several selects that
    /// offer the same option.
    /// </summary>
    private static IElement Select(IRenderedComponent<MainLayout> page, string option, int nth = 0) =>
        page.FindAll("select").Where(s => s.TextContent.Contains(option)).ElementAt(nth);

    private static async Task<SurveyDTO> StoredAsync(ConsoleTestContext ctx, Func<SurveyDTO, bool> match)
    {
        var repo = ctx.Services.GetRequiredService<ISurveyRepo>();
        // Up to 100 tries with 100 ms between them, roughly ten seconds; the delay sits in the
        // iterator, so it runs after each miss. The list entry only supplies the id, and the
        // survey is then reloaded by id so its body, stores and incentives are present.
        for (var i = 0; i < 100; i++, await Task.Delay(100))
            if ((await repo.GetAllSurveysAsync(Brand))!.FirstOrDefault(match) is { } s)
                return (await repo.GetSurveyByIdAsync(Brand, s.SurveyId))!;
        // Reached only after all tries found no match.
        throw new TimeoutException("The survey was not stored.");
    }

    [Fact]
    public async Task PageListsTheBrandsSurveys()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        await SeedAsync(ctx, "Listed survey");

        OpenPage(ctx, "Listed survey");
    }

    [Fact]
    public async Task CreatedSurveyKeepsItsQuestionsTriggerExceptionAndIncentive_AfterANamelessOneIsRefused()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        // Saving before any name is entered must show the required-field message in the validation
        // summary; the popup is then closed and the same form is filled in.
        var page = OpenPage(ctx);
        page.Find("#create-survey-btn").Click();
        page.WaitForElement("#save-btn-0").Click();
        page.WaitForAssertion(() => Assert.Contains("The Name field is required.", page.Find(".validation-errors").TextContent));
        page.Find("#close-popup-btn").Click();

        page.Find("#focusMeInstead input").Change("Lunch feedback");
        Pick(Select(page, "General"), "General");
        // The questions panel may already be open, so the button is clicked only when it is
        // rendered.
        if (page.FindAll("#show-questions-btn").Count > 0)
            page.Find("#show-questions-btn").Click();
        foreach (var text in new[] { "How was your visit?", "How would you rate the food?" })
        {
            // Each question is dragged from the last matching library item and dropped on the
            // body, so the body holds the visit question and then the food question, in that
            // order.
            Wait(page, () => page.FindAll(".dropzone-item").Last(x => x.TextContent.Contains(text))).DragStart();
            page.Find(".survey-body").Drop();
        }
        // The assertions below expect these steps to leave exactly one follow-up trigger on the
        // second body item, the food question.
        page.FindAll(".survey-body > .dropzone-item")[1].QuerySelector("input[type=checkbox]")!.Change(true);
        Wait(page, () => page.FindAll(".survey-body > .dropzone-item")[0]).DragStart();
        page.WaitForElement(".group-card .dropzone").Drop();
        Wait(page, () => page.FindAll(".group-card label").First(l => l.TextContent.Contains("Good"))).QuerySelector("input")!.Change(true);

        Pick(Select(page, "Carol's Group"), "All Stores");
        // The store tree is drawn through JS interop; its identifier is read from the first
        // argument of the last renderTreeViewPlain call.
        page.WaitForAssertion(() => Assert.Contains(ctx.JSInterop.Invocations, x => x.Identifier == "renderTreeViewPlain"));
        var tree = (string)ctx.JSInterop.Invocations.Last(x => x.Identifier == "renderTreeViewPlain").Arguments[0]!;
        // Stands in for the JS callback by calling the selected-items service on the renderer's
        // dispatcher with one store item. The Stores list checked at the end is compared with a
        // shorter id than this item's.
        await page.InvokeAsync(() => ctx.Services.GetRequiredService<TreeViewSelectedItemsService>().SelectedChanged(new JSTreeViewSelectedDTO
        {
            TreeView = tree, Items = new() { new JSTreeItem { Id = "61wz*x", Name = "101 - Hillside", ObjectType = ObjectType.Store } }
        }));

        Pick(Select(page, "Select a Store Hierarchy"), "All Stores");
        page.Find("#add-incentive-btn").Click();
        Pick(Wait(page, () => Select(page, "Free Drink")), "Free Drink");
        // The second input is looked up again instead of reusing descriptions, since the first
        // change may re-render and replace those elements.
        var descriptions = page.FindAll("fieldset").Last(f => f.QuerySelector("legend")!.TextContent == "Description").QuerySelectorAll("input");
        descriptions[0].Change("A free drink");
        page.FindAll("fieldset").Last(f => f.QuerySelector("legend")!.TextContent == "Description").QuerySelectorAll("input")[1].Change("Una bebida");
        page.Find("#save-btn-0").Click();

        // The stored DTO is converted with en-US so the question text can be compared in English.
        var saved = ConsoleModelConvertor.SurveyFromDTO(await StoredAsync(ctx, s => s.Name == "Lunch feedback"), "en-US")!;
        var food = Assert.IsType<SurveyBodyItem_Question>(saved.Body.Items[1]);
        Assert.Equal("How would you rate the food?", Localizer.Localize(food.Question.Descriptions, "en-US"));
        var trigger = Assert.IsType<FollowUpQuestionTrigger>(food.Triggers.Single());
        Assert.Equal("[9]", trigger.TriggeredAnswer);
        Assert.Equal(new[] { "61wz" }, saved.Stores);
        var incentive = saved.Incentives.Single();
        Assert.Equal(101, incentive.CouponId);
        Assert.True(incentive.IsDefault);
        page.WaitForAssertion(() => Assert.Contains("Lunch feedback", page.Find("tbody").TextContent));
    }

    [Fact]
    public async Task UnqualifiedQuestionIsNamedBeforeACustomSurveyIsSaved()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var page = OpenPage(ctx);
        page.Find("#create-survey-btn").Click();
        page.WaitForElement("#focusMeInstead input").Change("Delivery check");
        Pick(Select(page, "Custom"), "Custom");
        Wait(page, () => page.FindAll("label").First(l => l.TextContent.Trim() == "Dine In")).QuerySelector("input")!.Change(true);
        if (page.FindAll("#show-questions-btn").Count > 0)
            page.Find("#show-questions-btn").Click();
        Wait(page, () => page.FindAll(".dropzone-item").Last(x => x.TextContent.Contains("What could we do better?"))).DragStart();
        page.Find(".survey-body").Drop();

        page.Find("#save-btn-0").Click();

        // Saving must be refused with a message that names the question and the order type it has,
        // and the repository must hold no survey for the brand.
        page.WaitForAssertion(() => Assert.Contains("What could we do better? - It has Order Type: (Delivery)", page.Markup));
        Assert.Empty((await ctx.Services.GetRequiredService<ISurveyRepo>().GetAllSurveysAsync(Brand))!);
    }

    [Fact]
    public async Task EditedSurveyIsSaved()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var survey = await SeedAsync(ctx, "To edit");
        var page = OpenPage(ctx, "To edit");

        RowMenu(page, "To edit", "Edit");
        // Waits until the edit form holds the stored name before changing it, so the load cannot
        // overwrite the new value.
        page.WaitForAssertion(() => Assert.Equal("To edit", page.Find("#focusMeInstead input").GetAttribute("value")));
        page.Find("#focusMeInstead input").Change("Edited");
        page.Find("#save-btn-0").Click();

        await StoredAsync(ctx, s => s.SurveyId == survey.SurveyId && s.Name == "Edited");
        page.WaitForAssertion(() => Assert.Contains("Edited", page.Find("tbody").TextContent));
    }

    [Fact]
    public async Task OnlyAnInactiveSurveyIsDeleted()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var repo = ctx.Services.GetRequiredService<ISurveyRepo>();
        await SeedAsync(ctx, "Running", active: true);
        await SeedAsync(ctx, "Finished");
        var page = OpenPage(ctx, "Finished");

        RowMenu(page, "Running", "Delete");
        // The active survey's delete is refused with a message box, which is dismissed before the
        // inactive one is deleted and confirmed with Yes.
        page.WaitForAssertion(() => Assert.Contains("An active survey can not be deleted.", page.Find(".msgbox").TextContent));
        page.FindAll(".msgbox button").First(b => b.TextContent.Trim() == "OK").Click();
        RowMenu(page, "Finished", "Delete");
        Wait(page, () => page.FindAll(".msgbox button").First(b => b.TextContent.Trim() == "Yes")).Click();

        page.WaitForAssertion(() => Assert.DoesNotContain("Finished", page.Find("tbody").TextContent));
        // Both the grid and the repository must show that only the active survey remains.
        Assert.Equal(new[] { "Running" }, (await repo.GetAllSurveysAsync(Brand))!.Select(s => s.Name));
    }

    [Fact]
    public async Task PreviewOpensAPageOfTheSurveysQuestions()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        await SeedAsync(ctx, "Previewed");
        var page = OpenPage(ctx, "Previewed");

        RowMenu(page, "Previewed", "Preview");

        // The page hands the preview URL to JS; only its path and query are fetched through the
        // test server's client, so the URL's host does not matter.
        var url = (string)Wait(page, () => ctx.JSInterop.Invocations.Single(x => x.Identifier == "surveyPreview")).Arguments[0]!;
        var preview = await ctx.Server.CreateClient().GetStringAsync(new Uri(url).PathAndQuery);
        Assert.Contains("How was your visit?", preview);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void BodyMayNotStartWithAPageBreak(bool pageBreakFirst, bool valid)
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        // The page is rendered only to obtain the component instance that the edit model's
        // constructor needs.
        var page = ctx.RenderPage<Surveys>().FindComponent<Surveys>().Instance;
        var title = new SurveyBodyItem_Title { Names = { new LocalizedText { LanguageCode = "en-US", Text = "Hello" } } };
        var model = new Surveys.SurveyEditModel(page) { Name = "Body", Body = new SurveyBody() };
        model.Body.Items.AddRange(pageBreakFirst ? new SurveyBodyItem[] { new SurveyBodyItem_PageBreak(), title } : new SurveyBodyItem[] { title });

        var results = new List<ValidationResult>();
        // Validates only the Body property; a leading page break must produce a result and a body
        // without one must produce none.
        Validator.TryValidateProperty(model.Body, new ValidationContext(model) { MemberName = nameof(model.Body) }, results);

        Assert.Equal(valid, results.Count == 0);
    }
}
