/*
 * Survey body item kinds; several alias names share each value, so PageBreak, PAGEBREAK and
 * SurveyBodyItem_PageBreak all equal 1, and Enum.Parse accepts any of them.
 */
namespace Lib_Common.Shared.Model.Survey;

public enum BodyItemType
{
    SurveyBodyItem_PageBreak = 1,
    PageBreak = SurveyBodyItem_PageBreak,
    PAGEBREAK = SurveyBodyItem_PageBreak,
    SurveyBodyItem_Title = 2,
    Title = SurveyBodyItem_Title,
    SurveyBodyItem_Description = 3,
    Description = SurveyBodyItem_Description,
    SurveyQuestion = 4,
    Question = SurveyQuestion,
    QUESTION = SurveyQuestion,
    TEAR = SurveyQuestion,
    QuestionsBlock = 5,
    QuestionBlockStart = QuestionsBlock,
    QUESTION_BLOCK = QuestionsBlock,
    FollowUpQuestionTrigger = 6
}

public enum EqualityCondition
{
    EqualTo
}
