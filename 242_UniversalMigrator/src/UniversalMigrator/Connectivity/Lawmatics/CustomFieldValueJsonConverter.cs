/*
 * Deserializes polymorphic custom field values. Each JSON value is buffered as a document and read
 * once as the base type to learn its field type. It is then read again as the concrete subtype
 * mapped to that type. Writing serializes the value with the named-enum serializer.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Lawmatics;

internal class CustomFieldValueJsonConverter : JsonConverter<CustomFieldValueJson>
{
    /// <summary>
    /// Maps each field type to its concrete value record. A field type missing from this map makes
    /// Read fall back to the base instance.
    /// </summary>
    private static ImmutableDictionary<CustomFieldDefinitionJsonFieldType, Type> TypeMapping { get; } =
        new[]
        {
            (CustomFieldDefinitionJsonFieldType.Unknown, typeof(UnknownCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Currency, typeof(CurrencyCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Integer, typeof(IntegerCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Boolean, typeof(BooleanCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Text, typeof(TextCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.String, typeof(StringCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Date, typeof(DateCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.DateTime, typeof(DateTimeCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Time, typeof(TimeCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.List, typeof(ListCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Multi_Picklist, typeof(MultiPicklistCustomFieldValueJson)),
            (CustomFieldDefinitionJsonFieldType.Lookup, typeof(LookupCustomFieldValueJson))
        }.ToImmutableDictionary(x => x.Item1, x => x.Item2);
        
    public override CustomFieldValueJson? Read(ref Utf8JsonReader    reader, 
                                               Type                  typeToConvert, 
                                               JsonSerializerOptions options)
    {
        // Buffering into a JsonDocument lets the same value be deserialized twice, because the
        // reader moves forward only once.
        JsonDocument             Document  = ApiClientSerializer.Instance.Deserialize<JsonDocument>(ref reader);
        // This first pass is only needed for Field_Type, which chooses the subtype. Note that it
        // uses the NamedEnums serializer, not ApiClientSerializer.
        CustomFieldValueJson     Generic   = ConfiguredJsonSerializers.NamedEnums.Deserialize<CustomFieldValueJson>(Document);
        CustomFieldValueJson?    Specific  = default;
            
        // For example, a Field_Type of Integer selects IntegerCustomFieldValueJson. A null Generic
        // or a null Field_Type skips the second pass.
        if (Generic?.Field_Type is {} FieldType && TypeMapping.TryGetValue(FieldType, out Type TypeToUse))
        {
            // If the result is not a CustomFieldValueJson, the as cast yields null and the base
            // instance from the first pass is returned instead.
            Specific = ApiClientSerializer.Instance.Deserialize(Document, TypeToUse) as CustomFieldValueJson;
        }
            
        return Specific ?? Generic;
    }

    public override void Write(Utf8JsonWriter writer, CustomFieldValueJson value, JsonSerializerOptions options)
    {
        // Writes through NamedEnums, the same serializer used for the first read pass.
        ConfiguredJsonSerializers.NamedEnums.Serialize(writer, value);
    }
}
