/*
 * Defines the data shapes for surveys and their lookups. SurveyDTO is the read shape, holding
 * nested lookup DTOs and per-language LocalizedText lists, while Survey_CreateDTO holds the same
 * choices as byte or int id arrays and the texts as JSON strings. SurveyEditDataDTO bundles every
 * lookup list the editor offers, and the small id-plus-Names classes serve both as those lookup
 * entries and as a survey's selected values. Question and answer-group classes follow the same
 * pattern of ids, a brand and localized names.
 */
using Lib_Common.Shared.Model.Localization;

namespace Lib_Common.Shared.Dto;

/// <summary>
/// A selection that Survey_CreateDTO holds as DeliveryMethods {1, 3} appears here as two
/// DeliveryMethodDTO entries with ids 1 and 3 and their Names, so converting between the shapes
/// means mapping each list by id.
/// </summary>
public class SurveyDTO
{
    /// <summary>
    /// Survey_CreateDTO has no SurveyId, so the survey's id travels only in this read shape.
    /// </summary>
    public int SurveyId { get; set; }
    public string BrandId { get; set; }
    public string Name { get; set; }
    public int SurveyTypeId { get; set; }
    /// <summary>
    /// SurveyType and SurveyTypeId are set independently; nothing here keeps the nested object's id
    /// equal to SurveyTypeId.
    /// </summary>
    public SurveyTypeDTO SurveyType { get; set; }
    public bool IsActive { get; set; }
    /// <summary>
    /// short? caps these counts at 32767; null means no value was chosen, which is what the
    /// editor's clear button on Delay writes back.
    /// </summary>
    public short? Delay { get; set; }
    /// <summary>
    /// The editor labels ExpiresIn, both next-invite fields and ReminderEmailDays with "Days".
    /// </summary>
    public short? ExpiresIn { get; set; }
    public short? NextInviteCompletedDays { get; set; }
    public short? NextInviteViewedDays { get; set; }
    public short? ReminderEmailDays { get; set; }
    public DateTime? StartDate { get; set; }
    public DateTime? EndDate { get; set; }
    public string? TriggerHierarchyId { get; set; }
    public string? ExceptionHierarchyId { get; set; }
    public string? IncentivesHierarchyId { get; set; }
    /// <summary>
    /// Nullable flags have three states, so a reader has to decide how null differs from false.
    /// </summary>
    public bool? SingleUsePromo { get; set; }
    public bool? AutoApply { get; set; }
    public int? InviteEmailTemplateId { get; set; }
    public int? ReminderEmailTemplateId { get; set; }
    public int? ResponseEmailTemplateId { get; set; }
    public bool? MenuItemBased { get; set; }
    public bool? IsLateDelivery { get; set; }
    public SurveyBodyDTO Body { get; set; }
    /// <summary>
    /// The lists start empty rather than null, so code can enumerate them directly unless a
    /// deserializer or caller assigns null.
    /// </summary>
    public List<DeliveryMethodDTO> DeliveryMethods { get; set; } = new();
    public List<OrderTypeDTO> OrderTypes { get; set; } = new();
    public List<SurveyOrderSourceDTO> OrderSources { get; set; } = new();
    public List<OrderServingMethodDTO> OrderServingMethods { get; set; } = new();
    public List<CustomerTypeDTO> CustomerTypes { get; set; } = new();
    /// <summary>
    /// Items holds plain ids, matching the int array Survey_CreateDTO uses for the same selection.
    /// </summary>
    public List<int> Items { get; set; } = new();
    public List<string> Stores { get; set; } = new();
    /// <summary>
    /// Each text list holds one entry per language; the create shape carries the same kind of list
    /// as a JSON string such as MessageReceiptJson.
    /// </summary>
    public List<LocalizedText> MessageReceipt { get; set; } = new();
    public List<LocalizedText> InviteText { get; set; } = new();
    public List<LocalizedText> ReminderText { get; set; } = new();
    public List<LocalizedText> ResponseText { get; set; } = new();
    public List<SurveyIncentive_CreateDTO> Incentives { get; set; } = new();
}

/// <summary>
/// Lookups shrink to id arrays here and each localized text list is one JSON string, which
/// LocalizationHelper.GetLocalizedTexts can turn back into LocalizedText entries.
/// </summary>
public class Survey_CreateDTO
{
    public string BrandId { get; set; }
    public string Name { get; set; }
    public bool IsActive { get; set; }
    public int SurveyTypeId { get; set; }
    public short? Delay { get; set; }
    public short? ExpiresIn { get; set; }
    public short? NextInviteCompletedDays { get; set; }
    public short? NextInviteViewedDays { get; set; }
    public short? ReminderEmailDays { get; set; }
    public DateTime? StartDate { get; set; }
    /// <summary>
    /// If this string is not a JSON LocalizedText list, GetLocalizedTexts keeps it as one en-US
    /// entry: the plain text "Thanks" becomes [{en-US, "Thanks"}].
    /// </summary>
    public string MessageReceiptJson { get; set; }
    public string InviteTextJson { get; set; }
    public string ReminderTextJson { get; set; }
    public string ResponseTextJson { get; set; }
    public string? TriggerHierarchyId { get; set; }
    public string? ExceptionHierarchyId { get; set; }
    public string? IncentivesHierarchyId { get; set; }
    public bool? SingleUsePromo { get; set; }
    public bool? AutoApply { get; set; }
    public bool? MenuItemBased { get; set; }
    public bool? IsLateDelivery { get; set; }
    public int? InviteEmailTemplateId { get; set; }
    public int? ReminderEmailTemplateId { get; set; }
    public int? ResponseEmailTemplateId { get; set; }
    /// <summary>
    /// Id arrays default to empty, so an object with no selection holds an empty array, not null.
    /// </summary>
    public byte[] DeliveryMethods { get; set; } = Array.Empty<byte>();
    public SurveyBodyDTO Body { get; set; }
    public byte[] OrderSources { get; set; } = Array.Empty<byte>();
    public byte[] OrderServingMethods { get; set; } = Array.Empty<byte>();
    public byte[] OrderTypes { get; set; } = Array.Empty<byte>();
    public byte[] CustomerTypes { get; set; } = Array.Empty<byte>();
    public int[] Items { get; set; } = Array.Empty<int>();
    public List<string> Stores { get; set; } = new();
    public List<SurveyIncentive_CreateDTO> Incentives { get; set; } = new();
}

/// <summary>
/// Holds an incentive's descriptions twice, as DescriptionsJson and as LocalizedDescriptions;
/// nothing here keeps the two in step, so code that changes one has to update the other.
/// </summary>
public class SurveyIncentive_CreateDTO
{
    public int? SurveyIncentiveId { get; set; }
    public int CouponId { get; set; }
    public short? ExpireDays { get; set; }
    public bool IsAutoApply { get; set; }
    public bool IsDefault { get; set; }
    public string StoreHierarchyId { get; set; }
    public string DescriptionsJson { get; set; }
    public List<LocalizedText> LocalizedDescriptions { get; set; } = new();
    public List<string> StoreKeys { get; set; } = new();
    public int? InviteEmailTemplateId { get; set; }
    public int? ReminderEmailTemplateId { get; set; }
    public int? ResponseEmailTemplateId { get; set; }
}

/// <summary>
/// The survey page reads SurveyTypes, StoreHierarchies and Coupons from this object while building
/// the edit form, and passes the whole object on to the body and questions editors.
/// </summary>
public class SurveyEditDataDTO
{
    public List<EmailTemplateDTO> DefaultEmailTemplates { get; set; } = new();
    public List<StoreHierarchyDTO> StoreHierarchies { get; set; } = new();
    public List<SurveyTypeDTO> SurveyTypes { get; set; } = new();
    public List<DeliveryMethodDTO> DeliveryMethods { get; set; } = new();
    public List<OrderTypeDTO> OrderTypes { get; set; } = new();
    public List<SurveyOrderSourceDTO> SurveyOrderSources { get; set; } = new();
    public List<OrderServingMethodDTO> ServingMethods { get; set; } = new();
    public List<CustomerTypeDTO> CustomerTypes { get; set; } = new();
    public List<ItemCategoryDTO> Categories { get; set; } = new();
    public List<CouponDTO> Coupons { get; set; } = new();
}

public class SurveyPreviewDTO
{
    public string BrandId { get; set; }
    public int SurveyId { get; set; }
    public string Culture { get; set; }
}

/// <summary>
/// The lookup classes below pair an id with one name per language; LocalizedTextExtension.Localize
/// picks the entry for a culture, then en-US, then an empty string.
/// </summary>
public class SurveyTypeDTO
{
    public int SurveyTypeId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class DeliveryMethodDTO
{
    public byte DeliveryMethodId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyOrderSourceDTO
{
    public byte SurveyOrderSourceId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class OrderServingMethodDTO
{
    public byte OrderServingMethodId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

/// <summary>
/// Carries the same order source, serving method, order type and item lists that a survey carries.
/// </summary>
public class SurveyQuestionDTO
{
    public int SurveyQuestionId { get; set; }
    public string BrandId { get; set; }
    public bool IsActive { get; set; }
    public bool IsRequired { get; set; }
    public bool? MenuItemBased { get; set; }
    public int SurveyQuestionTypeId { get; set; }
    public SurveyQuestionTypeDTO SurveyQuestionType { get; set; }
    public int SurveyAnswerGroupId { get; set; }
    public SurveyAnswerGroupDTO SurveyAnswerGroup { get; set; }
    public List<LocalizedText> Descriptions { get; set; } = new();
    public List<SurveyOrderSourceDTO> SurveyOrderSources { get; set; } = new();
    public List<OrderServingMethodDTO> OrderServingMethods { get; set; } = new();
    public List<OrderTypeDTO> OrderTypes { get; set; } = new();
    public List<int> Items { get; set; } = new();
}

public class SurveyQuestionTypeDTO
{
    public int SurveyQuestionTypeId { get; set; }
}

public class SurveyAnswerGroupDTO
{
    public int SurveyAnswerGroupId { get; set; }
    public string BrandId { get; set; }
    public string Name { get; set; }
    public int SurveyAnswerSelectionTypeId { get; set; }
    public SurveyAnswerSelectionTypeDTO SurveyAnswerSelectionType { get; set; }
    public bool IsActive { get; set; }
    public int AnswersDirection { get; set; }
    /// <summary>
    /// Typed as IEnumerable, so code that needs a count or an index has to materialize it first,
    /// even though the default is a List.
    /// </summary>
    public IEnumerable<SurveyAnswerDTO> Answers { get; set; } = new List<SurveyAnswerDTO>();
}

public class SurveyAnswerDTO
{
    public int? SurveyAnswerId { get; set; }
    public string BrandId { get; set; }
    public IEnumerable<LocalizedText> Names { get; set; } = new List<LocalizedText>();
}

public class SurveyAnswerSelectionTypeDTO
{
    public int SurveyAnswerSelectionTypeId { get; set; }
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyAnswerGroup_CreateDTO
{
}

public class SurveyQuestion_CreateDTO
{
}

public class SurveyQuestionEditDataDTO
{
}

public class SurveyWithQuestionDTO
{
}
