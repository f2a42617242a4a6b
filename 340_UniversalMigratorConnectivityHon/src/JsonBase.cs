/*
 * Base record giving JSON entities a string Id, read from the "_id" key and exposed through both
 * IHasId interfaces.
 */
namespace UniversalMigrator.Connectivity.Honeybook;
public record JsonBase : global::System.Text.Json.JsonRecord, global::System.Data.IHasId<string>, global::System.Data.IHasId
{
    [global::System.Text.Json.Serialization.JsonPropertyName("_id")]
    public string Id { get; init; } = HoneybookExtensions.aa.lo();
}
