/*
 * Base for paged listings: every page carries a kind and a next-page token, and the generic layer
 * adds Data, which subclasses rename per endpoint.
 */
namespace UniversalMigrator.Connectivity.Google;

using System.Collections.Immutable;
using System.Text.Json.Serialization;

public abstract record PageResponseJson 
: ResponseJson
{
	public string Kind { get; init; } = null!;

	public string? NextPageToken { get; init; }
}

public abstract record PageResponseJson<TData>
: PageResponseJson
{
	public virtual ImmutableArray<TData>? Data { get; init; }
}
