/*
 * Describes one custom field definition deserialized from JSON: its label, help text, tooltip,
 * dropdown values and value type. CustomFieldValueJson.GetValue reads Value_Type to choose which
 * value slot is meaningful.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.PracticePanther;

public record CustomFieldDefinitionJson : IdJsonBase {
    [JsonPropertyName(@"Label")]
    public string? Label { get; init; }

    /// <summary>
    /// All dropdown options are kept in one string, and nothing here splits them.
    /// </summary>
    [JsonPropertyName(@"Dropdown_List_Values")]
    public string? Dropdown_List_Values { get; init; }

    [JsonPropertyName(@"Help_Text")]
    public string? Help_Text { get; init; }

    [JsonPropertyName(@"Tooltip")]
    public string? Tooltip { get; init; }

    /// <summary>
    /// The enum is non-nullable, so a missing key gives the enum's default member.
    /// </summary>
    [JsonPropertyName(@"Value_Type")]
    public CustomFieldType Value_Type { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) {
        return
            base.GetDebuggerDisplayBuilder(Builder).
            Data.Add(Label);
    }
}
