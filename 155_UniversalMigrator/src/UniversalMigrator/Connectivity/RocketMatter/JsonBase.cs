/*
 * Base JSON records; typed ones expose the abstract GetId as IHasId's Id.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.RocketMatter;

public record JsonBase : JsonRecord;

public abstract record JsonBase<TId>
	: JsonBase, IHasId<TId>
{
	public abstract TId GetId();

	TId IHasId<TId>.Id => GetId();
}
