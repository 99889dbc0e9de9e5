/*
 * Defines the editable survey model that console forms bind to, along with the body items,
 * questions, answer groups, incentives and list-selection wrappers it is built from. A Survey
 * keeps its settings as nullable fields, its filters as lists that start empty, and its content as
 * a SurveyBody. That body's Items is a mixed list of SurveyBodyItem subclasses, each of which
 * stamps its own Type in its constructor, so code holding the base type can tell which kind it
 * has. Validation is declared as data-annotation attributes on Name, Body, MessageReceipt and
 * InviteText.
 */
namespace App_ConsoleDx.Models.Surveys;

using App_ConsoleDx.Features.StoreHierarchy;
using App_ConsoleDx.Shared;
using Lib_Common.Shared.Dto;
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Survey;
using System.ComponentModel.DataAnnotations;

/// <summary>
/// A survey as the console edits it; ConsoleModelConvertor maps it to and from SurveyDTO.
/// </summary>
public class Survey
{
    /// <summary>
    /// Plain int and bool members default to 0 and false, so a new Survey has SurveyId 0 and
    /// IsActive false until they are assigned.
    /// </summary>
    public int SurveyId { get; set; }
    public string BrandId { get; set; }
    [Required(ErrorMessage = "The Name field is required.")]
    public string Name { get; set; }
    public int SurveyTypeId { get; set; }
    public SurveyType SurveyType { get; set; }
    public bool IsActive { get; set; }
    /// <summary>
    /// The short? timing fields stay null when unset, which is different from an explicit 0.
    /// </summary>
    public short? Delay { get; set; }
    public short? ExpiresIn { get; set; }
    public short? NextInviteCompletedDays { get; set; }
    public short? NextInviteViewedDays { get; set; }
    public short? ReminderEmailDays { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public string? TriggerHierarchyId { get; set; }
    public string? ExceptionHierarchyId { get; set; }
    public string? IncentivesHierarchyId { get; set; }
    public bool? SingleUsePromo { get; set; }
    public bool? AutoApply { get; set; }
    public int? InviteEmailTemplateId { get; set; }
    public int? ReminderEmailTemplateId { get; set; }
    public int? ResponseEmailTemplateId { get; set; }
    public bool? MenuItemBased { get; set; }
    public bool? IsLateDelivery { get; set; }
    [Features.Surveys.Surveys.Surveys.SurveyBodyValidation]
    public SurveyBody Body { get; set; }
    /// <summary>
    /// These filter lists start empty, so they are not null on a new object. MessageReceipt,
    /// InviteText, ReminderText, ResponseText, Incentives and Body start as null and must be
    /// assigned before they are read.
    /// </summary>
    public List<DeliveryMethodDTO> DeliveryMethods { get; set; } = new();
    public List<OrderTypeDTO> OrderTypes { get; set; } = new();
    public List<SurveyOrderSourceDTO> SurveyOrderSources { get; set; } = new();
    public List<OrderServingMethodDTO> OrderServingMethods { get; set; } = new();
    public List<CustomerTypeDTO> SurveyCustomerTypes { get; set; } = new();
    public List<int> Items { get; set; } = new();
    public List<string> Stores { get; set; } = new();
    [Features.Surveys.Surveys.Surveys.MessageReceiptValidation(DisplayName = "Message Receipt")]
    public List<LocalizedText> MessageReceipt { get; set; }
    [Features.Surveys.Surveys.Surveys.SMSValidation(DisplayName = "SMS")]
    public List<LocalizedText> InviteText { get; set; }
    public List<LocalizedText> ReminderText { get; set; }
    public List<LocalizedText> ResponseText { get; set; }
    public List<SurveyIncentive_CreateDTO> Incentives { get; set; }
}

/// <summary>
/// A survey type with its name in the culture it was built for.
/// </summary>
public class SurveyType : SurveyTypeDTO
{
    public string LocalizedName { get; set; }

    /// <summary>
    /// Leaves LocalizedName null.
    /// </summary>
    public SurveyType() { }

    /// <summary>
    /// Builds a copy for one culture. LocalizedName is resolved once here from src.Names, so later
    /// changes to Names do not update it. Showing the type in another culture needs a new instance.
    /// </summary>
    public SurveyType(SurveyType src, string culture)
    {
        SurveyTypeId = src.SurveyTypeId;
        Names = src.Names;
        LocalizedName = Localizer.Localize(src.Names, culture);
    }
}

public class SurveyBody
{
    public List<SurveyBodyItem> Items { get; set; } = new();
}

public class SurveyBodyItem
{
    /// <summary>
    /// Each subclass's constructor sets this, but it is an ordinary settable property, so it can
    /// later be changed to disagree with the object's class.
    /// </summary>
    public BodyItemType Type { get; set; }
}

public class LocalizedBodyItem : SurveyBodyItem
{
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyBodyItem_PageBreak : SurveyBodyItem
{
    public SurveyBodyItem_PageBreak() { Type = BodyItemType.PageBreak; }
}

public class SurveyBodyItem_Title : LocalizedBodyItem
{
    public SurveyBodyItem_Title() { Type = BodyItemType.Title; }
}

public class SurveyBodyItem_Description : LocalizedBodyItem
{
    public SurveyBodyItem_Description() { Type = BodyItemType.Description; }
}

public class SurveyBodyItem_Question : SurveyBodyItem
{
    public SurveyBodyItem_Question() { Type = BodyItemType.Question; }
    public SurveyQuestion Question { get; set; }
    public bool? HasTriggers { get; set; }
    /// <summary>
    /// Triggers holds further body items beneath a question, so the body can form a tree rather
    /// than a flat list.
    /// </summary>
    public List<SurveyBodyItem> Triggers { get; set; } = new();
}

/// <summary>
/// A question shown only when an earlier question got the triggered answer.
/// </summary>
public class FollowUpQuestionTrigger : SurveyBodyItem_Question
{
    /// <summary>
    /// The base constructor runs first and sets Type to Question; this one then overwrites it, so a
    /// new FollowUpQuestionTrigger always reports FollowUpQuestionTrigger.
    /// </summary>
    public FollowUpQuestionTrigger() { Type = BodyItemType.FollowUpQuestionTrigger; }
    public string TriggeredAnswer { get; set; }
    public EqualityCondition Condition { get; set; }
}

public class SurveyBodyItem_QuestionsBlock : SurveyBodyItem
{
    public SurveyBodyItem_QuestionsBlock() { Type = BodyItemType.QuestionsBlock; }
    public bool IsRandomSort { get; set; }
    public int? MaxQuestions { get; set; }
    /// <summary>
    /// Holds body items of any kind, the same base type as SurveyBody.Items, so a block can nest
    /// questions and other items.
    /// </summary>
    public List<SurveyBodyItem> QuestionItems { get; set; } = new();
}

public class SurveyQuestion
{
    public int SurveyQuestionId { get; set; }
    public string BrandId { get; set; }
    public int SurveyQuestionTypeId { get; set; }
    public SurveyQuestionTypeDTO SurveyQuestionType { get; set; }
    public int SurveyAnswerGroupId { get; set; }
    public SurveyAnswerGroupDTO SurveyAnswerGroup { get; set; }
    /// <summary>
    /// Starts as null, unlike the lists below, which start empty.
    /// </summary>
    public List<LocalizedText> Descriptions { get; set; }
    public bool IsActive { get; set; }
    public bool IsRequired { get; set; }
    public bool? MenuItemBased { get; set; }
    public List<OrderTypeDTO> OrderTypes { get; set; } = new();
    public List<SurveyOrderSourceDTO> SurveyOrderSources { get; set; } = new();
    public List<OrderServingMethodDTO> OrderServingMethods { get; set; } = new();
    public List<int> Items { get; set; } = new();
}

public class SurveyIncentive
{
    public int? SurveyIncentiveId { get; set; }
    public int CouponId { get; set; }
    public Coupon Coupon { get; set; }
    public short? ExpireDays { get; set; }
    /// <summary>
    /// Days pairs a day count with its label. A default KeyValuePair has Key 0, so an incentive
    /// whose Days was never set reports Day as null, while Days with Key 30 gives Day 30. Because 0
    /// maps to null, an expiry of zero days cannot be expressed through Day.
    /// </summary>
    public KeyValuePair<short, string> Days { get; set; }
    /// <summary>The chosen expiry in days, null when none is chosen.</summary>
    public short? Day => Days.Key == 0 ? null : Days.Key;
    public bool IsAutoApply { get; set; }
    public bool IsDefault { get; set; }
    public string StoreHierarchyId { get; set; }
    public List<string> StoreKeys { get; set; } = new();
    public List<LocalizedText> Descriptions { get; set; } = new();
    public int? InviteEmailTemplateId { get; set; }
    public int? ReminderEmailTemplateId { get; set; }
    public int? ResponseEmailTemplateId { get; set; }
    public EmailTemplateDTO InviteTemplate { get; set; }
    public EmailTemplateDTO ReminderTemplate { get; set; }
    public EmailTemplateDTO ResponseTemplate { get; set; }
    public string UniqueId { get; set; }
    public StoreHierarchyDTO? hierarchyDTO { get; set; }
    public List<TreeDataItem> SelectedHierarchyItems { get; set; } = new();
}

public class SurveyAnswerGroup
{
    public int SurveyAnswerGroupId { get; set; }
    public string BrandId { get; set; }
    public string Name { get; set; }
    public int SurveyAnswerSelectionTypeId { get; set; }
    public SurveyAnswerSelectionTypeDTO SurveyAnswerSelectionType { get; set; }
    public bool IsActive { get; set; }
    public int AnswersDirection { get; set; }
    public List<SurveyAnswer> Answers { get; set; } = new();
}

public class SurveyAnswer
{
    public int AnswerId { get; set; }
    public string BrandId { get; set; }
    public List<LocalizedText> Names { get; set; }
    public string LocalizedText { get; set; }
}

/// <summary>
/// Each _ListItem class pairs one DTO with whatever BaseSelectedItem provides, so the DTO can
/// appear in a selectable list.
/// </summary>
public class OrderType_ListItem : BaseSelectedItem
{
    public OrderTypeDTO OrderType_ { get; set; }
}

public class OrderServingMethod_ListItem : BaseSelectedItem
{
    public OrderServingMethodDTO OrderServingMethod_ { get; set; }
}

public class SurveyOrderSource_ListItem : BaseSelectedItem
{
    public SurveyOrderSourceDTO OrderSource_ { get; set; }
}

public class SurveyCustomerType_ListItem : BaseSelectedItem
{
    public CustomerTypeDTO CustomerType_ { get; set; }
}
