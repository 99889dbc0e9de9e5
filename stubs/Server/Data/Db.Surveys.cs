// Stand-in for the brand's back end: the surveys' data (surveys, questions, answer groups and the editor's lookups), in memory.
using System.Text.Json;
using System.Text.Json.Nodes;
using App_ConsoleDx.Repos.Mock.Store;

namespace ConsoleServer;

public partial class Db
{
    /// <summary>The surveys as the app reads them (SurveyDTO, camelCase); the body is kept as posted.</summary>
    public readonly List<JsonObject> Surveys = new();
    private int _lastSurveyId, _lastIncentiveId;

    /// <summary>Answer groups: the app's SurveyAnswerGroupStore.</summary>
    public readonly JsonArray AnswerGroups = (JsonArray)JsonSerializer.SerializeToNode(SurveyAnswerGroupStore.AnswerGroupsDTO, Json)!;

    /// <summary>Survey types, delivery methods, order channels, customer types, the survey email templates (types as Consts.SURVEY_*_TEMPLATE_IDS) and questions (the open one asked of delivery orders only).</summary>
    public static readonly JsonNode SurveySeed = JsonNode.Parse("""
    {
      "surveyTypes": [ { "surveyTypeId": 1, "names": [ { "lc": "en-US", "text": "General" }, { "lc": "es-MX", "text": "General" } ] },
                       { "surveyTypeId": 2, "names": [ { "lc": "en-US", "text": "Custom" }, { "lc": "es-MX", "text": "Personalizada" } ] } ],
      "deliveryMethods": [ { "deliveryMethodId": 1, "names": [ { "lc": "en-US", "text": "Email" }, { "lc": "es-MX", "text": "Correo" } ] },
                           { "deliveryMethodId": 2, "names": [ { "lc": "en-US", "text": "Message Receipt" }, { "lc": "es-MX", "text": "Mensaje en recibo" } ] },
                           { "deliveryMethodId": 3, "names": [ { "lc": "en-US", "text": "SMS" }, { "lc": "es-MX", "text": "SMS" } ] } ],
      "orderTypes": [ { "orderTypeId": 1, "names": [ { "lc": "en-US", "text": "Dine In" }, { "lc": "es-MX", "text": "Comer aquí" } ] },
                      { "orderTypeId": 2, "names": [ { "lc": "en-US", "text": "Carry Out" }, { "lc": "es-MX", "text": "Para llevar" } ] },
                      { "orderTypeId": 3, "names": [ { "lc": "en-US", "text": "Delivery" }, { "lc": "es-MX", "text": "A domicilio" } ] } ],
      "surveyOrderSources": [ { "surveyOrderSourceId": 1, "names": [ { "lc": "en-US", "text": "POS" }, { "lc": "es-MX", "text": "Caja" } ] },
                              { "surveyOrderSourceId": 2, "names": [ { "lc": "en-US", "text": "Online" }, { "lc": "es-MX", "text": "En línea" } ] } ],
      "servingMethods": [ { "orderServingMethodId": 1, "names": [ { "lc": "en-US", "text": "Counter" }, { "lc": "es-MX", "text": "Mostrador" } ] },
                          { "orderServingMethodId": 2, "names": [ { "lc": "en-US", "text": "Drive Thru" }, { "lc": "es-MX", "text": "Autoservicio" } ] } ],
      "customerTypes": [ { "customerTypeId": 1, "names": [ { "lc": "en-US", "text": "New" }, { "lc": "es-MX", "text": "Nuevo" } ] },
                         { "customerTypeId": 2, "names": [ { "lc": "en-US", "text": "Returning" }, { "lc": "es-MX", "text": "Recurrente" } ] } ],
      "emailTemplates": [ { "id": 1, "emailTemplateTypeId": 1, "name": "Survey invite" },
                          { "id": 2, "emailTemplateTypeId": 2, "name": "Survey reminder" },
                          { "id": 3, "emailTemplateTypeId": 3, "name": "Survey thank you" } ],
      "questionTypes": [ { "surveyQuestionTypeId": 1, "names": [ { "lc": "en-US", "text": "Single choice" } ] },
                         { "surveyQuestionTypeId": 2, "names": [ { "lc": "en-US", "text": "Multiple choice" } ] },
                         { "surveyQuestionTypeId": 3, "names": [ { "lc": "en-US", "text": "Rating" } ] },
                         { "surveyQuestionTypeId": 4, "names": [ { "lc": "en-US", "text": "Open text" } ] } ],
      "questions": [
        { "surveyQuestionId": 1, "surveyQuestionTypeId": 1, "surveyAnswerGroupId": 33, "isActive": true, "isRequired": true,
          "descriptions": [ { "lc": "en-US", "text": "How was your visit?" }, { "lc": "es-MX", "text": "¿Cómo fue su visita?" } ] },
        { "surveyQuestionId": 2, "surveyQuestionTypeId": 3, "isActive": true, "isRequired": false,
          "descriptions": [ { "lc": "en-US", "text": "How would you rate the food?" }, { "lc": "es-MX", "text": "¿Cómo calificaría la comida?" } ] },
        { "surveyQuestionId": 3, "surveyQuestionTypeId": 4, "isActive": true, "isRequired": false,
          "orderTypes": [ { "orderTypeId": 3, "names": [ { "lc": "en-US", "text": "Delivery" }, { "lc": "es-MX", "text": "A domicilio" } ] } ],
          "descriptions": [ { "lc": "en-US", "text": "What could we do better?" }, { "lc": "es-MX", "text": "¿Qué podríamos mejorar?" } ] }
      ]
    }
    """)!;

    /// <summary>The brand's questions (SurveyQuestionDTO), each with its type and answer group.</summary>
    public JsonArray SurveyQuestions(string brandId) => new(SurveySeed["questions"]!.AsArray().Select(q =>
    {
        var o = q!.DeepClone().AsObject();
        o["brandId"] = brandId;
        o["surveyQuestionType"] = SurveySeed["questionTypes"]!.AsArray().First(t => (int)t!["surveyQuestionTypeId"]! == (int)o["surveyQuestionTypeId"]!)!.DeepClone();
        o["surveyAnswerGroup"] = AnswerGroups.FirstOrDefault(g => (int?)g!["surveyAnswerGroupId"] == (int?)o["surveyAnswerGroupId"])?.DeepClone();
        foreach (var f in new[] { "orderTypes", "surveyOrderSources", "orderServingMethods", "items" }) o[f] ??= new JsonArray();
        return (JsonNode)o;
    }).ToArray());

    /// <summary>The lookups of the survey editor (SurveyEditDataDTO): the hierarchies the user sees, with their stores, and the coupons.</summary>
    public JsonObject SurveyEditData(string brandId, string userId)
    {
        var d = new JsonObject();
        foreach (var f in new[] { "surveyTypes", "deliveryMethods", "orderTypes", "surveyOrderSources", "servingMethods", "customerTypes" })
            d[f] = SurveySeed[f]!.DeepClone();
        d["defaultEmailTemplates"] = SurveySeed["emailTemplates"]!.DeepClone();
        lock (Lock)
        {
            d["storeHierarchies"] = JsonSerializer.SerializeToNode(StoreHierarchiesOf(userId), Json);
            d["coupons"] = JsonSerializer.SerializeToNode(Coupons, Json);
        }
        d["categories"] = new JsonArray();
        return d;
    }

    public List<JsonObject> SurveysOf(string brandId)
    {
        lock (Lock) return Surveys.Where(s => (string?)s["brandId"] == brandId).Select(s => s.DeepClone().AsObject()).ToList();
    }

    public JsonObject? FindSurvey(int id)
    {
        lock (Lock) return Surveys.FirstOrDefault(s => (int)s["surveyId"]! == id)?.DeepClone().AsObject();
    }

    /// <summary>Stores a new survey from a Survey_CreateDTO: texts and descriptions parsed, ids turned into the lookups' objects.</summary>
    public JsonObject CreateSurvey(JsonObject create)
    {
        var s = Camel(create).AsObject();
        foreach (var f in new[] { "messageReceipt", "inviteText", "reminderText", "responseText" })
        {
            s[f] = JsonNode.Parse((string?)s[f + "Json"] ?? "null") ?? new JsonArray();
            s.Remove(f + "Json");
        }
        s["deliveryMethods"] = Lookup("deliveryMethods", "deliveryMethodId", s["deliveryMethods"]);
        s["orderTypes"] = Lookup("orderTypes", "orderTypeId", s["orderTypes"]);
        s["orderSources"] = Lookup("surveyOrderSources", "surveyOrderSourceId", s["orderSources"]);
        s["orderServingMethods"] = Lookup("servingMethods", "orderServingMethodId", s["orderServingMethods"]);
        s["customerTypes"] = Lookup("customerTypes", "customerTypeId", s["customerTypes"]);
        s["items"] ??= new JsonArray();
        s["stores"] ??= new JsonArray();
        lock (Lock)
        {
            s["surveyId"] = ++_lastSurveyId;
            Complete(s);
            Surveys.Add(s);
            return s.DeepClone().AsObject();
        }
    }

    /// <summary>Replaces a stored survey with the posted SurveyDTO; false when there is none with its id.</summary>
    public bool SaveSurvey(JsonObject survey)
    {
        var s = Camel(survey).AsObject();
        lock (Lock)
        {
            var i = Surveys.FindIndex(x => (int)x["surveyId"]! == (int)s["surveyId"]!);
            if (i < 0) return false;
            Complete(s);
            Surveys[i] = s;
            return true;
        }
    }

    public bool DeleteSurvey(int id)
    {
        lock (Lock) return Surveys.RemoveAll(s => (int)s["surveyId"]! == id) > 0;
    }

    /// <summary>The survey type object of the survey's type id; an id for each new incentive and its parsed descriptions.</summary>
    private void Complete(JsonObject s)
    {
        s["surveyType"] = SurveySeed["surveyTypes"]!.AsArray().FirstOrDefault(t => (int)t!["surveyTypeId"]! == (int)s["surveyTypeId"]!)?.DeepClone();
        s["incentives"] ??= new JsonArray();
        foreach (var inc in s["incentives"]!.AsArray())
        {
            inc!["surveyIncentiveId"] ??= ++_lastIncentiveId;
            if ((string?)inc["descriptionsJson"] is { } json)
                inc["localizedDescriptions"] = JsonNode.Parse(json);
        }
    }

    /// <summary>The seed objects whose key is among the ids: an array, a base64 byte array or null.</summary>
    private static JsonArray Lookup(string list, string key, JsonNode? ids)
    {
        var set = ids is JsonValue v && v.TryGetValue<string>(out var b64) ? Convert.FromBase64String(b64).Select(x => (int)x).ToHashSet()
            : ids is JsonArray a ? a.Select(x => (int)x!).ToHashSet() : new HashSet<int>();
        return new(SurveySeed[list]!.AsArray().Where(x => set.Contains((int)x![key]!)).Select(x => x!.DeepClone()).ToArray());
    }

    /// <summary>A copy with camelCase property names (the app's Newtonsoft writes PascalCase).</summary>
    private static JsonNode? Camel(JsonNode? n) => n switch
    {
        JsonObject o => new JsonObject(o.Select(p => KeyValuePair.Create(char.ToLowerInvariant(p.Key[0]) + p.Key[1..], Camel(p.Value)))),
        JsonArray a => new JsonArray(a.Select(Camel).ToArray()),
        _ => n?.DeepClone()
    };
}
