/*
 * Generic records build JSON payload shapes in layers. JsonBase adds a Type to a keyed record,
 * then Attributes, then Relationships. DataJson and DataResponseJson wrap a single Data member.
 * The reference wrappers hold either one IdReferenceJson or a nullable list of them with a Meta
 * count.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public record JsonBase<TKey> : JsonRecord<TKey>
{
	public JsonType Type { get; init; }
}

public record IdReferenceJson<TKey> : JsonBase<TKey>;

public record DataJson<TData> : JsonRecord
{
	public TData Data { get; init; }
}

public record ItemIdReferenceJson<TKey> : DataJson<IdReferenceJson<TKey>>;

/// <summary>
/// The array is nullable, so missing Data stays distinct from an empty list.
/// </summary>
public record ListIdReferenceJson<TKey> : DataJson<ImmutableArray<IdReferenceJson<TKey>>?>
{
	public ListIdReferenceJsonMeta              Meta          { get; init; }
}

public record ListIdReferenceJsonMeta : JsonRecord
{
	/// <summary>
	/// Nullable, so an absent count is not read as zero.
	/// </summary>
	public long?                                Count         { get; init; }
}

public record JsonBase<TKey, TAttributes> : JsonBase<TKey>
{
	public TAttributes                          Attributes    { get; init; }
	public override        DisplayBuilder       GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).TryInherit(this.Attributes);
}

public record JsonBase<TKey, TAttributes, TRelationships> : JsonBase<TKey, TAttributes>
{
	public TRelationships                       Relationships { get; init; }
}

public record ResponseJson : JsonRecord;

public record DataResponseJson<TData> : ResponseJson
{
	public TData Data { get; init; }
}

public record ItemResponseJson<TData> : DataResponseJson<TData>;
