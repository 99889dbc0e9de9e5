/*
 * Survey body items are polymorphic. Each subclass stamps its BodyItemType in its constructor. On
 * reading JSON, SurveyBodyItemDTOConverter looks at the type property, creates the matching
 * subclass and fills it, so lists of base items come back as their real types. Questions nest
 * trigger items and question blocks nest question items, both typed as the base class, so nesting
 * passes through the converter again. The _CreateDTO classes mirror these shapes without a Type
 * property or converter attribute.
 */
using Lib_Common.Shared.Model.Localization;
using Lib_Common.Shared.Model.Survey;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Lib_Common.Shared.Dto;

public class SurveyBodyDTO
{
    public List<SurveyBodyItemDTO?> Items { get; set; } = new();
}

/// <summary>
/// Applies wherever SurveyBodyItemDTO is the declared type, including the elements of Items,
/// Triggers and QuestionItems.
/// </summary>
[JsonConverter(typeof(SurveyBodyItemDTOConverter))]
public class SurveyBodyItemDTO
{
    public BodyItemType Type { get; set; }
}

public class SurveyBodyItem_PageBreakDTO : SurveyBodyItemDTO
{
    public SurveyBodyItem_PageBreakDTO() => Type = BodyItemType.SurveyBodyItem_PageBreak;
}

public class SurveyBodyItem_TitleDTO : SurveyBodyItemDTO
{
    public SurveyBodyItem_TitleDTO() => Type = BodyItemType.SurveyBodyItem_Title;
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyBodyItem_DescriptionDTO : SurveyBodyItemDTO
{
    public SurveyBodyItem_DescriptionDTO() => Type = BodyItemType.SurveyBodyItem_Description;
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyBodyItem_QuestionDTO : SurveyBodyItemDTO
{
    public SurveyBodyItem_QuestionDTO() => Type = BodyItemType.SurveyQuestion;
    public SurveyQuestionDTO Question { get; set; }
    public int QuestionId { get; set; }
    /// <summary>
    /// HasTriggers and Triggers are set independently; nothing here keeps them consistent.
    /// </summary>
    public bool? HasTriggers { get; set; }
    public List<SurveyBodyItemDTO?> Triggers { get; set; } = new();
}

public class FollowUpQuestionTriggerDTO : SurveyBodyItemDTO
{
    public FollowUpQuestionTriggerDTO() => Type = BodyItemType.FollowUpQuestionTrigger;
    public SurveyQuestionDTO Question { get; set; }
    public int QuestionId { get; set; }
    public string TriggeredAnswer { get; set; }
    public EqualityCondition Condition { get; set; }
}

public class SurveyBodyItem_QuestionsBlockDTO : SurveyBodyItemDTO
{
    public SurveyBodyItem_QuestionsBlockDTO() => Type = BodyItemType.QuestionsBlock;
    public bool IsRandomSort { get; set; }
    public int? MaxQuestions { get; set; }
    public List<SurveyBodyItemDTO?> QuestionItems { get; set; } = new();
}

public class SurveyBodyItemDTOConverter : JsonConverter
{
    /// <summary>
    /// With CanWrite false, serializing uses default serialization and never calls WriteJson.
    /// </summary>
    public override bool CanWrite => false;

    /// <summary>
    /// True for the base type and every type derived from it.
    /// </summary>
    public override bool CanConvert(Type objectType) => typeof(SurveyBodyItemDTO).IsAssignableFrom(objectType);

    public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
    {
        // A JSON null becomes a null element, which is why the item lists allow null entries.
        if (reader.TokenType == JsonToken.Null)
            return null;
        // The whole object is buffered, so its type can be read before choosing which class to
        // create.
        var jo = JObject.Load(reader);
        // The property name match ignores case, so "type" and "Type" both work. A missing property
        // yields null, which falls to the base SurveyBodyItemDTO in the switch below.
        var type = jo.GetValue("type", StringComparison.OrdinalIgnoreCase)?.ToObject<BodyItemType>();
        // For example, an object whose type is SurveyQuestion becomes a
        // SurveyBodyItem_QuestionDTO, and each of its Triggers entries is read through this
        // converter again.
        SurveyBodyItemDTO item = type switch
        {
            BodyItemType.SurveyBodyItem_PageBreak => new SurveyBodyItem_PageBreakDTO(),
            BodyItemType.SurveyBodyItem_Title => new SurveyBodyItem_TitleDTO(),
            BodyItemType.SurveyBodyItem_Description => new SurveyBodyItem_DescriptionDTO(),
            BodyItemType.SurveyQuestion => new SurveyBodyItem_QuestionDTO(),
            BodyItemType.QuestionsBlock => new SurveyBodyItem_QuestionsBlockDTO(),
            BodyItemType.FollowUpQuestionTrigger => new FollowUpQuestionTriggerDTO(),
            _ => new SurveyBodyItemDTO()
        };
        // Load has consumed the original reader, so properties are filled from a fresh reader over
        // the buffered object; Type is also overwritten by the value from the JSON.
        serializer.Populate(jo.CreateReader(), item);
        return item;
    }

    /// <summary>
    /// Only reachable if CanWrite were true.
    /// </summary>
    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer) => throw new NotSupportedException();
}

public class SurveyBody_CreateDTO
{
    public List<SurveyBodyItem_CreateDTO?> Items { get; set; } = new();
}

public class SurveyBodyItem_CreateDTO
{
}

public class SurveyBodyItem_PageBreak_CreateDTO : SurveyBodyItem_CreateDTO
{
}

public class SurveyBodyItem_Title_CreateDTO : SurveyBodyItem_CreateDTO
{
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyBodyItem_Description_CreateDTO : SurveyBodyItem_CreateDTO
{
    public List<LocalizedText> Names { get; set; } = new();
}

public class SurveyBodyItem_Question_CreateDTO : SurveyBodyItem_CreateDTO
{
    public int QuestionId { get; set; }
    public bool? HasTriggers { get; set; }
    public List<SurveyBodyItem_CreateDTO?> Triggers { get; set; } = new();
}

public class FollowUpQuestionTrigger_CreateDTO : SurveyBodyItem_CreateDTO
{
    public int QuestionId { get; set; }
    public string TriggeredAnswer { get; set; }
    public EqualityCondition Condition { get; set; }
}

public class SurveyBodyItem_QuestionsBlock_CreateDTO : SurveyBodyItem_CreateDTO
{
    public bool IsRandomSort { get; set; }
    public int? MaxQuestions { get; set; }
    public List<SurveyBodyItem_CreateDTO?> QuestionItems { get; set; } = new();
}
