/*
 * Reads a custom field value in two passes. The JSON is buffered as a JsonNode and first
 * deserialized with an object-typed value. Then the JSON kind of that value picks the typed
 * CustomFieldValueJson<TValue> to deserialize the same node into.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

#nullable enable
namespace UniversalMigrator.Connectivity.ZenleVik
{
    internal class CustomFieldValueJsonConverter
            : JsonConverter<CustomFieldValueJson>
    {
        /// <summary>
        /// Only the exact base type matches, so the nested deserializations into generic subclasses
        /// do not come back through this converter.
        /// </summary>
        public override bool CanConvert(Type typeToConvert)
            => typeToConvert == typeof(CustomFieldValueJson);


        public override CustomFieldValueJson? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            var node = JsonSerializer.Deserialize<JsonNode>(ref reader, options);
            var asUntyped = JsonSerializer.Deserialize<CustomFieldValueJson<object>>(node!, options);

            CustomFieldValueJson? result = asUntyped;

            if (asUntyped?.Value is System.Text.Json.JsonElement element)
            {
                // An object-typed Value arrives as a JsonElement. Numbers on a Currency field
                // become decimal, so 12.5 gives 12.5m. That arm must come before the plain Number
                // arm, or those numbers would be read as double. Objects and arrays keep the
                // untyped result.
                result = element.ValueKind switch
                {
                    JsonValueKind.String
                            => JsonSerializer.Deserialize<CustomFieldValueJson<string>>(node!, options),
                    JsonValueKind.Number
                        when asUntyped?.Custom_Field?.Field_Type == CustomFieldDefinitionFieldType.Currency
                            => JsonSerializer.Deserialize<CustomFieldValueJson<decimal>>(node!, options),
                    JsonValueKind.Number
                            => JsonSerializer.Deserialize<CustomFieldValueJson<double>>(node!, options),
                    JsonValueKind.True or JsonValueKind.False
                            => JsonSerializer.Deserialize<CustomFieldValueJson<bool>>(node!, options),
                    _ => asUntyped,
                };
            }

            return result;
        }

        public override void Write(Utf8JsonWriter writer, CustomFieldValueJson value, JsonSerializerOptions options)
            => System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Serialize<object>(writer, value);
    }
}
