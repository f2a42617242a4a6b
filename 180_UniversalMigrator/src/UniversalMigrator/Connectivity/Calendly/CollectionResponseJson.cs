/*
 * Defines a Calendly list response shape that reads its items from the collection property and
 * also carries the meta and pagination data.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Calendly;

public record JsonBase : JsonRecord
{
}

public record CollectionResponseJson<T> : ListResponseJson<T>
{
    public ResponseJsonMeta? Meta { get; init; }

    public ResponseJsonPagination? Pagination { get; init; }

    public ImmutableArray<T>? Collection { get; init; }

    /// <summary>
    /// Paging code calls this to get a page's items, so a missing collection gives null rather than
    /// an empty array.
    /// </summary>
    public override ImmutableArray<T>? ToImmutableArray() => Collection;
}
