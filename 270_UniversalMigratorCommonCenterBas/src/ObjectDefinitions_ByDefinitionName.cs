/*
 * Inverts ObjectDefinitions_ByDefinitionId, mapping each definition Name to its Id from the same
 * ObjectDefinitions cache, with names compared ignoring case.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// LOOKUP: Table Name → Definition (Case Insensitive)
/// </summary>
public class ObjectDefinitions_ByDefinitionName : AsyncDictionary<string, long, ObjectDefinitionJson>
{
	public required ObjectDefinitions Cache { protected get; init; }


	protected override IEqualityComparer<string> GetIdsComparer()
	{
		// With this comparer, "Account" and "ACCOUNT" find the same entry, so names that differ
		// only by case count as one key.
		return StringComparer.InvariantCultureIgnoreCase;
	}


	protected override string? GetId(ObjectDefinitionJson Input)
	{
		return Input.Name;
	}


	protected override long GetValue(ObjectDefinitionJson Input)
	{
		return ((IdRecord<long>)Input).Id;
	}


	protected override IAsyncEnumerable<ObjectDefinitionJson> GetValuesAsync()
	{
		return Cache;
	}
}
