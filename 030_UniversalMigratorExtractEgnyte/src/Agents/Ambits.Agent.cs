/*
 * Extractor agents build on this base, which adds a required API-client dependency and static
 * helpers that turn Egnyte custom field data into text. GetCustomFieldValue finds the field's
 * definition in the cache by namespace and key, then formats the raw JSON value according to the
 * definition's type. Enum values become the same aggregate id that GetCustomFieldOptionId builds
 * from the group, definition and option text, so a value and its option share one id.
 */
using System.Collections.Frozen;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Egnyte.Agents;
using UniversalMigrator.Common.Egnyte.Caching;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Egnyte.Agents;

internal abstract class Agent<TData, TOptions> : QueryExtractorAgent<TData, TOptions, NoAgentArgs> where TOptions : class
{
    /// <summary>
    /// Callers must set this in the object initializer, and only derived agents can read it.
    /// </summary>
    public required ApiClientInfoResults ApiClients { protected get; init; }
    protected static string Serialize<T>(T Content) =>
        UniversalMigrator.Connectivity.Egnyte.ConfiguredJsonSerializers.Default.Serialize(Content);
    protected static string GetCustomFieldDefinitionId(string CustomFieldGroupId, string CustomFieldDefinitionId) =>
        Frame.AggregateId(CustomFieldGroupId, CustomFieldDefinitionId);

    protected static string GetCustomFieldOptionId(string CustomFieldGroupId, string CustomFieldDefinitionId, string OptionText) =>
        Frame.AggregateId(CustomFieldGroupId, CustomFieldDefinitionId, OptionText);

    protected static string GetCustomFieldValue(CustomFieldValueJson Input, CustomFieldDefinitionApiCache Cache)
    {
        // This text stays the result when the definition is missing, the value is not a
        // JsonElement, or the JSON kind does not fit the type.
        string result = "null";
        if (Cache.ById.TryGetValue((Input.Namespace, Input.Key))?.Type is CustomFieldDefinitionJsonType type && Input.Value is JsonElement jsonElement)
        {
            switch (type)
            {
                case CustomFieldDefinitionJsonType.Date:
                    // The value is milliseconds since the Unix epoch, so 0 becomes
                    // 1970-01-01T00:00:00+00:00, and a string kind leaves "null".
                    if (jsonElement.ValueKind == JsonValueKind.Number && jsonElement.TryGetInt64(out long timestamp))
                        result = CustomFieldValuePacket.StringValue(DateTimeOffset.FromUnixTimeMilliseconds(timestamp));
                    break;
                case CustomFieldDefinitionJsonType.Decimal:
                    if (jsonElement.ValueKind == JsonValueKind.Number && jsonElement.TryGetDecimal(out decimal numeric))
                        result = CustomFieldValuePacket.StringValue(numeric);
                    break;
                case CustomFieldDefinitionJsonType.Integer:
                    // A fractional number such as 2.5 fails TryGetInt64 and leaves "null".
                    if (jsonElement.ValueKind == JsonValueKind.Number && jsonElement.TryGetInt64(out long boolean))
                        result = CustomFieldValuePacket.StringValue(boolean);
                    break;
                case CustomFieldDefinitionJsonType.String:
                    // A boxed JsonElement prints through ToString, which gives a string's text
                    // without quotes and any other kind as raw JSON.
                    result = $"{Input.Value}";
                    break;
                case CustomFieldDefinitionJsonType.Multi_Value_String:
                    // An array value comes out as its raw JSON text, brackets and quotes included.
                    result = $"{Input.Value}";
                    break;
                case CustomFieldDefinitionJsonType.Enum:
                    string optionText = $"{Input.Value}";
                    result = GetCustomFieldOptionId(Input.Namespace, Input.Key, optionText);
                    break;
            }
        }
        return result;

    }
}
