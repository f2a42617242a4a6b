/*
 * Maps Tallerel custom field types to how their JSON values are read. Parse turns a numeric type
 * code into a CustomFieldDefinitionFieldType. IsList and GetItemType tell whether a type holds
 * several values and which single-item type each value has. GetValueElement picks an extractor for
 * a value's JSON element. Reference types read a nested Id, calculated types read "Value",
 * Deadline reads "DateValue", and every other type passes the element through unchanged. All
 * members are static and stateless, so they can be called in any order.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Tallerel;

public static class CustomFieldDefinitionFieldTypes
{
    /// <summary>
    /// The Id key comes from nameof on RecordIdItemJson.Id, so it matches that member's name
    /// exactly, not any JsonPropertyName it may carry.
    /// </summary>
    private static JsonElement? GetValueElement_Id(JsonElement Input) => GetValueElement_Property(Input, nameof(RecordIdItemJson.Id));
    private static JsonElement? GetValueElement_Value(JsonElement Input) => GetValueElement_Property(Input, "Value");
    private static JsonElement? GetValueElement_DateValue(JsonElement Input) => GetValueElement_Property(Input, "DateValue");

    /// <summary>
    /// Only an object can hold the property, so any other JSON kind (array, string, number, null)
    /// gives null. When several properties share the name, the first one in document order wins.
    /// </summary>
    private static JsonElement? GetValueElement_Property(JsonElement Input, string PropertyName)
    {
        JsonElement? Output = null;

        if (Input.ValueKind == JsonValueKind.Object)
        {
            // Values are made nullable before FirstOrDefault, so a missing property should yield
            // null rather than a default JsonElement.
            Output = Input.EnumerateObject().Where(x => x.Name.AsText().Equals(PropertyName)).Select(x => x.Value).AsNullable().FirstOrDefault();
        }

        return Output;
    }

    /// <summary>
    /// Passes the element through untouched for types whose stored value is itself the value.
    /// </summary>
    private static JsonElement? GetValueElement_Unknown(JsonElement Input) => Input;

    [SuppressMessage("Style", "IDE0072:Add missing cases", Justification = "Need to not map non-object values.")]
    public static Func<JsonElement, JsonElement?> GetValueElement(CustomFieldDefinitionFieldType Input) => Input switch
    {
        CustomFieldDefinitionFieldType.Document => GetValueElement_Id,
        CustomFieldDefinitionFieldType.DocumentGeneration => GetValueElement_Id,
        CustomFieldDefinitionFieldType.Matter => GetValueElement_Id,
        CustomFieldDefinitionFieldType.Person => GetValueElement_Id,

        CustomFieldDefinitionFieldType.CalculatedDecimal => GetValueElement_Value,
        CustomFieldDefinitionFieldType.CalculatedMoney => GetValueElement_Value,
        CustomFieldDefinitionFieldType.CalculatedNumber => GetValueElement_Value,
        CustomFieldDefinitionFieldType.CalculatedPercentage => GetValueElement_Value,

        CustomFieldDefinitionFieldType.Deadline => GetValueElement_DateValue,

        _ => GetValueElement_Unknown
    };

    [SuppressMessage("Style", "IDE0072:Add missing cases", Justification = "Using enumerated values rather than proper conversions.")]
    public static CustomFieldDefinitionFieldType GetItemType(CustomFieldDefinitionFieldType Input) => Input switch
    {
        CustomFieldDefinitionFieldType.DocumentList => CustomFieldDefinitionFieldType.Document,
        CustomFieldDefinitionFieldType.UrlList => CustomFieldDefinitionFieldType.Url,
        CustomFieldDefinitionFieldType.TextLineList => CustomFieldDefinitionFieldType.TextLine,
        CustomFieldDefinitionFieldType.PersonList => CustomFieldDefinitionFieldType.Person,
        CustomFieldDefinitionFieldType.PickItemList => CustomFieldDefinitionFieldType.PickItem,
        CustomFieldDefinitionFieldType.MatterList => CustomFieldDefinitionFieldType.Matter,
        CustomFieldDefinitionFieldType.DocumentGenerationList => CustomFieldDefinitionFieldType.DocumentGeneration,
        CustomFieldDefinitionFieldType.ReportFusionList => CustomFieldDefinitionFieldType.ReportFusion,

        _ => Input
    };

    [SuppressMessage("Style", "IDE0072:Add missing cases", Justification = "Need to NOT map non-list values.")]
    public static bool IsList(CustomFieldDefinitionFieldType Input) => Input switch
    {
        CustomFieldDefinitionFieldType.PickItem => true,
        CustomFieldDefinitionFieldType.DocumentList => true,
        CustomFieldDefinitionFieldType.UrlList => true,
        CustomFieldDefinitionFieldType.TextLineList => true,
        CustomFieldDefinitionFieldType.PersonList => true,
        CustomFieldDefinitionFieldType.PickItemList => true,
        CustomFieldDefinitionFieldType.MatterList => true,
        CustomFieldDefinitionFieldType.DocumentGenerationList => true,
        CustomFieldDefinitionFieldType.ReportFusionList => true,

        _ => false
    };

    [SuppressMessage("Style", "IDE0072:Add missing cases", Justification = "Unknown value is the default.")]
    public static CustomFieldDefinitionFieldType Parse(long Value) => Value switch
    {
        1L => CustomFieldDefinitionFieldType.Number,
        2L => CustomFieldDefinitionFieldType.Money,
        3L => CustomFieldDefinitionFieldType.TextLine,
        4L => CustomFieldDefinitionFieldType.Date,
        5L => CustomFieldDefinitionFieldType.Boolean,
        6L => CustomFieldDefinitionFieldType.TextArea,
        7L => CustomFieldDefinitionFieldType.Person,
        8L => CustomFieldDefinitionFieldType.Document,
        9L => CustomFieldDefinitionFieldType.PickItem,
        10L => CustomFieldDefinitionFieldType.SubSectionHeader,
        11L => CustomFieldDefinitionFieldType.DocumentList,
        12L => CustomFieldDefinitionFieldType.DocumentGeneration,
        13L => CustomFieldDefinitionFieldType.Decimal,
        14L => CustomFieldDefinitionFieldType.Percent,
        15L => CustomFieldDefinitionFieldType.Deadline,
        17L => CustomFieldDefinitionFieldType.TextArea_Large,
        18L => CustomFieldDefinitionFieldType.IncidentDate,
        19L => CustomFieldDefinitionFieldType.CaseNumber,
        20L => CustomFieldDefinitionFieldType.ActionButton,
        21L => CustomFieldDefinitionFieldType.Instructions,
        22L => CustomFieldDefinitionFieldType.Url,
        23L => CustomFieldDefinitionFieldType.UrlList,
        24L => CustomFieldDefinitionFieldType.TextLineList,
        25L => CustomFieldDefinitionFieldType.PersonList,
        26L => CustomFieldDefinitionFieldType.PickItemList,
        27L => CustomFieldDefinitionFieldType.Matter,
        28L => CustomFieldDefinitionFieldType.MatterList,
        29L => CustomFieldDefinitionFieldType.DocumentGenerationList,
        101L => CustomFieldDefinitionFieldType.CalculatedNumber,
        102L => CustomFieldDefinitionFieldType.CalculatedMoney,
        113L => CustomFieldDefinitionFieldType.CalculatedDecimal,
        114L => CustomFieldDefinitionFieldType.CalculatedPercentage,
        1009L => CustomFieldDefinitionFieldType.ReportFusion,
        1010L => CustomFieldDefinitionFieldType.ReportFusionList,
        1100L => CustomFieldDefinitionFieldType.OutlawTemplate,
        2000L => CustomFieldDefinitionFieldType.Comments,
        2051L => CustomFieldDefinitionFieldType.CheckBox,
        _ => CustomFieldDefinitionFieldType.Unknown
    };
}
