/*
 * Gives list responses one shared nullable immutable-array Data property. Each internal subtype
 * overrides Data only to bind it to a different JSON property name, and forwards get and init to
 * the base.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CloudLex;

public record ListResponseJson<TJson> : DataResponseJson<ImmutableArray<TJson>?>
{
}

internal record MatterListResponseJson<TJson> : ListResponseJson<TJson>
{
    /// <summary>
    /// Reads the list from the "matters" key rather than the base property name.
    /// </summary>
    [JsonPropertyName("matters")]
    public override ImmutableArray<TJson>? Data { get => base.Data; init => base.Data = value; }
}

internal record NoteListResponseJson<TJson> : ListResponseJson<TJson>
{
    [JsonPropertyName("notes")]
    public override ImmutableArray<TJson>? Data { get => base.Data; init => base.Data = value; }
}

internal record DocumentListResponseJson<TJson> : ListResponseJson<TJson>
{
    [JsonPropertyName("documents")]
    public override ImmutableArray<TJson>? Data { get => base.Data; init => base.Data = value; }
}
