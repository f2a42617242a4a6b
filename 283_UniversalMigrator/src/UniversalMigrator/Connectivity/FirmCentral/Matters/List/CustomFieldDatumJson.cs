/*
 * Describes one custom field entry in matter list JSON, binding each property to its exact key
 * through System.Text.Json attributes.
 */
namespace UniversalMigrator.Connectivity.FirmCentral.Matters.List;

public record CustomFieldDatumJson : JsonBase
{
    [System.Text.Json.Serialization.JsonPropertyName("Display Name")]
    public string? DisplayName { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("Field Type")]
    public string? FieldType { get; init; }

    [System.Text.Json.Serialization.JsonPropertyName("Value")]
    public string? Value { get; init; }

    /// <summary>
    /// This key is snake_case, unlike the spaced keys above, so the attribute must match it exactly
    /// or the property stays null.
    /// </summary>
    [System.Text.Json.Serialization.JsonPropertyName("field_name")]
    public string? FieldName { get; init; }
}
