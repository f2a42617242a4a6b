/*
 * Holds one custom field value from JSON. The record has several typed slots, and only the slot
 * that matches the field's type is meaningful. GetValue picks that slot from the referenced
 * definition's Value_Type.
 */
using System;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record CustomFieldValueJson : DisplayRecord {
    [JsonPropertyName(@"Custom_Field_Ref")]
    public CustomFieldDefinitionReferenceJson? Custom_Field_Ref { get; init; }

    [JsonPropertyName(@"Contact_Ref")]
    public ContactReferenceJson? Contact_Ref { get; init; }

    [JsonPropertyName(@"Value_Boolean")]
    public Boolean? Value_Boolean { get; init; }

    [JsonPropertyName(@"Value_Date_Time")]
    public DateTimeOffset? Value_Date_Time { get; init; }

    [JsonPropertyName(@"Value_String")]
    public String? Value_String { get; init; }

    [JsonPropertyName(@"Value_Number")]
    public decimal? Value_Number { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        // The null-conditional calls mean a missing Custom_Field_Ref adds null for the id and the
        // type.
        return
            base.GetDebuggerDisplayBuilder(Builder).
            Id.Add(Custom_Field_Ref?.Id).
            Type.Add(Custom_Field_Ref?.Value_Type).
            Data.Add(GetValue());
    }

    /// <summary>
    /// If Custom_Field_Ref is null, the type passed on is null and the result is null.
    /// </summary>
    public Object? GetValue() {
        return GetValue(Custom_Field_Ref?.Value_Type);
    }

    /// <summary>
    /// Several types share one slot: Date and DateTime read Value_Date_Time, and Number and
    /// Currency read Value_Number. Contact returns the referenced contact's Id, and any other
    /// value, including null, gives null. For example, Currency with Value_Number 12.5 returns
    /// 12.5m boxed as an object.
    /// </summary>
    public Object? GetValue(CustomFieldType? Type) {
        return Type switch {
            CustomFieldType.TextBox => Value_String,
            CustomFieldType.Date => Value_Date_Time,
            CustomFieldType.DateTime => Value_Date_Time,
            CustomFieldType.Number => Value_Number,
            CustomFieldType.Currency => Value_Number,
            CustomFieldType.TextEditor => Value_String,
            CustomFieldType.DropDownList => Value_String,
            CustomFieldType.Checkbox => Value_Boolean,
            CustomFieldType.Contact => Contact_Ref?.Id,

            _ => null,

        };
    }
}
