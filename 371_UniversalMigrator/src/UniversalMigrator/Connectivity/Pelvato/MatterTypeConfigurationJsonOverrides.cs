/*
 * Settings changes nested in a matter type configuration: an entity type tag plus untyped item
 * changes.
 */
namespace UniversalMigrator.Connectivity.Pelvato;
public record MatterTypeConfigurationJsonOverrides : System.Text.Json.JsonRecord
{
    [System.Text.Json.Serialization.JsonPropertyName("$sbEntityType")]
    public string JsonType { get; init; }
    public System.Collections.Immutable.ImmutableArray<object>? ItemChanges { get; init; }
}
