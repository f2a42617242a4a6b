/*
 * Response records carrying a typed Data payload. The list form uses a nullable immutable array,
 * and the item form holds a single value.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Dordelio;

public record DataResponseJson<TData> : ResponseJson
{
	public TData Data { get; init; }
}

public record DataListResponseJson<TJson> : DataResponseJson<ImmutableArray<TJson>?>;

public record DataItemResponseJson<TJson> : DataResponseJson<TJson>;
