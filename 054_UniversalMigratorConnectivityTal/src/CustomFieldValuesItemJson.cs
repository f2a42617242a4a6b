/*
 * Records for deserializing Tallerel custom field value payloads. A payload holds a matter id, a
 * group key, and either one CustomObject or a Collection of items, and GetItems merges these into
 * one list.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

public record CustomFieldValuesItemJson : JsonBase, IHasId<string>
{
    /// <summary>
    /// The underscore-prefixed JSON names "_id" and "_itemHeader" are bound explicitly through
    /// JsonPropertyName.
    /// </summary>
    [JsonPropertyName("_id")] public string Id { get; init; }
    [JsonPropertyName("_itemHeader")] public CustomFieldValuesItemJsonHeader Header { get; init; }
}

public record CustomFieldValuesItemJsonHeader : JsonBase
{
    public DateTimeOffset CreatedDate { get; init; }
}

public record CustomFieldValuesJson : JsonBase
{
    public long MatterId { get; init; }
    public string CustomFieldGroupKey { get; init; }
    public CustomFieldValuesItemJson? CustomObject { get; init; }
    public ImmutableArray<CustomFieldValuesItemJson>? Collection { get; init; }
}

public static class CustomFieldValuesJsonExtensions
{
    /// <summary>
    /// The null-forgiving ! only silences a warning, and CustomObject or This may still be null.
    /// WhereIsNotNull drops such entries, and ToList returns a fresh list.
    /// </summary>
    public static List<CustomFieldValuesItemJson> GetItems(this CustomFieldValuesJson? This)
    {
        List<CustomFieldValuesItemJson> Output = [];

        Output.Add(This?.CustomObject!);
        Output.Add(This?.Collection);

        return Output.WhereIsNotNull().ToList();
    }
}
