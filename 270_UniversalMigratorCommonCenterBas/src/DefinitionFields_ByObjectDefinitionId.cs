/*
 * Builds a lookup from object definition id to field definitions by listing fields for each entry
 * of TableNames.ById through the default API client.
 */
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// LOOKUP: Object Definition Id → Field Definitions
/// </summary>
public class DefinitionFields_ByObjectDefinitionId : LookupApiCache<long, FieldDefinitionJson>
{
	public required ObjectDefinitions_ByDefinitionName TableNames { protected get; init; }


	protected override long GetId(FieldDefinitionJson Input)
	{
		return Input.ObjectDefinitionId;
	}


	protected override async IAsyncEnumerable<FieldDefinitionJson> GetValuesAsync()
	{
		var ApiClient = ApiClients.DefaultClient;

		// With no default client, the lookup is simply left empty.
		if (ApiClient is null)
			yield break;

		// One list request per entry, merged with concurrency taken from
		// AgentConcurrency.WebRequests.
		var Values = TableNames.ById.Values
			.Select(x => ApiClient.FieldDefinitions.ListAsync(x))
			.MergeAsync(() => AgentConcurrency.WebRequests)
			.DefaultAwait();

		await foreach (var Value in Values)
		{
			yield return Value;
		}
	}
}
