/*
 * Maps each object definition's Id to its Name, reading definitions from the shared
 * ObjectDefinitions cache rather than calling the API itself.
 */
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// LOOKUP: Definition Id → Name
/// </summary>
public class ObjectDefinitions_ByDefinitionId : AsyncDictionary<long, string, ObjectDefinitionJson>
{
	public required ObjectDefinitions Cache { protected get; init; }


	protected override long GetId(ObjectDefinitionJson Input)
	{
		// The cast reaches the Id member through IdRecord<long>.
		return ((IdRecord<long>)Input).Id;
	}


	protected override string? GetValue(ObjectDefinitionJson Input)
	{
		return Input.Name;
	}


	protected override IAsyncEnumerable<ObjectDefinitionJson> GetValuesAsync()
	{
		return Cache;
	}
}
