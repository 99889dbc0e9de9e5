using System.ComponentModel.DataAnnotations;
using App_ConsoleDx.Features.Surveys.Surveys;
using App_ConsoleDx.Models.Surveys;
using App_ConsoleDx.Repos.Abstract;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Exceptions;
using Lib_Common.Shared.Model.Localization;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;

namespace App_ConsoleDx.Tests;

public class SurveysTests
{
    private const string Brand = "2c4be069-c5ac-41b1-ac09-aa25cbfd4c1b";

    private static Survey_CreateDTO NewSurvey(string name, bool active = false) => new()
    {
        BrandId = Brand, Name = name, IsActive = active, SurveyTypeId = 1,
        MessageReceiptJson = "[]", InviteTextJson = "[]", ReminderTextJson = "[]", ResponseTextJson = "[]",
        Body = new SurveyBodyDTO()
    };

    [Fact]
    public async Task PageListsTheBrandsSurveys()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        await ctx.Services.GetRequiredService<ISurveyRepo>().CreateSurveyAsync(NewSurvey("Listed survey"));

        var page = ctx.RenderPage<Surveys>();

        page.WaitForAssertion(() => Assert.Contains("Listed survey", page.Markup), TimeSpan.FromSeconds(10));
    }

    [Fact]
    public async Task CreatedSurveyKeepsItsBodyWithATrigger()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var repo = ctx.Services.GetRequiredService<ISurveyRepo>();
        var questions = (await repo.GetSurveyQuestionsAsync(Brand))!.Select(ConsoleModelConvertor.SurveyQuestionFromDTO).ToList();
        var first = new SurveyBodyItem_Question { Question = questions[0] };
        var second = new SurveyBodyItem_Question { Question = questions[1], HasTriggers = true };
        second.Triggers.Add(new FollowUpQuestionTrigger { Question = questions[0], TriggeredAnswer = "[9]" });
        var dto = NewSurvey("With trigger");
        dto.Body = ConsoleModelConvertor.SurveyBodyToDTO(new SurveyBody { Items = { first, new SurveyBodyItem_PageBreak(), second } });

        var created = await repo.CreateSurveyAsync(dto);
        var read = ConsoleModelConvertor.SurveyFromDTO(await repo.GetSurveyByIdAsync(Brand, created!.SurveyId), "en-US")!;

        var trigger = Assert.IsType<FollowUpQuestionTrigger>(((SurveyBodyItem_Question)read.Body.Items[2]).Triggers.Single());
        Assert.Equal("[9]", trigger.TriggeredAnswer);
        Assert.IsType<SurveyBodyItem_PageBreak>(read.Body.Items[1]);
    }

    [Fact]
    public async Task SurveyWithoutNameIsRefused()
    {
        using var ctx = new ConsoleTestContext(roles: "119");

        var ex = await Assert.ThrowsAsync<ApiException>(() => ctx.Services.GetRequiredService<ISurveyRepo>().CreateSurveyAsync(NewSurvey("")));

        Assert.Contains("name", ex.Message);
    }

    [Fact]
    public async Task EditedSurveyIsSavedAndOnlyAnInactiveOneDeleted()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var repo = ctx.Services.GetRequiredService<ISurveyRepo>();
        var survey = await repo.CreateSurveyAsync(NewSurvey("To edit"));
        var model = ConsoleModelConvertor.SurveyFromDTO(survey, "en-US")!;
        model.Name = "Edited";
        model.IsActive = true;

        Assert.True(await repo.SaveSurveyAsync(ConsoleModelConvertor.SurveyToDTO(model)));
        Assert.Equal("Edited", (await repo.GetSurveyByIdAsync(Brand, survey!.SurveyId))!.Name);
        await Assert.ThrowsAsync<ApiException>(() => repo.DeleteSurveyAsync(survey.SurveyId));

        model.IsActive = false;
        await repo.SaveSurveyAsync(ConsoleModelConvertor.SurveyToDTO(model));
        Assert.True(await repo.DeleteSurveyAsync(survey.SurveyId));
        Assert.DoesNotContain((await repo.GetAllSurveysAsync(Brand))!, s => s.SurveyId == survey.SurveyId);
    }

    [Fact]
    public async Task PreviewPageShowsTheSurveysQuestions()
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var repo = ctx.Services.GetRequiredService<ISurveyRepo>();
        var question = ConsoleModelConvertor.SurveyQuestionFromDTO((await repo.GetSurveyQuestionsAsync(Brand))!.First());
        var dto = NewSurvey("Previewed");
        dto.Body = ConsoleModelConvertor.SurveyBodyToDTO(new SurveyBody { Items = { new SurveyBodyItem_Question { Question = question } } });
        var survey = await repo.CreateSurveyAsync(dto);

        var url = await repo.GetSurveyPreviewUrl(new SurveyPreviewDTO { BrandId = Brand, SurveyId = survey!.SurveyId, Culture = "en-US" });
        var page = await ctx.Server.CreateClient().GetStringAsync("http://localhost" + new Uri(url!).PathAndQuery);

        Assert.Contains(Localizer.Localize(question!.Descriptions, "en-US"), page);
    }

    [Theory]
    [InlineData(true, false)]
    [InlineData(false, true)]
    public void BodyMayNotStartWithAPageBreak(bool pageBreakFirst, bool valid)
    {
        using var ctx = new ConsoleTestContext(roles: "119");
        var page = ctx.RenderPage<Surveys>().FindComponent<Surveys>().Instance;
        var title = new SurveyBodyItem_Title { Names = { new LocalizedText { LanguageCode = "en-US", Text = "Hello" } } };
        var model = new Surveys.SurveyEditModel(page) { Name = "Body", Body = new SurveyBody() };
        model.Body.Items.AddRange(pageBreakFirst ? new SurveyBodyItem[] { new SurveyBodyItem_PageBreak(), title } : new SurveyBodyItem[] { title });

        var results = new List<ValidationResult>();
        Validator.TryValidateProperty(model.Body, new ValidationContext(model) { MemberName = nameof(model.Body) }, results);

        Assert.Equal(valid, results.Count == 0);
    }
}
