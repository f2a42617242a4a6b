/*
 * Streams the picklist options of one attribute through the default API client, with subclasses
 * supplying the repository and the attribute definition.
 */
using System.Net.Http.Json;
using System.Web;

using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public abstract class AttributePicklistApiCache : ApiValuesCache<AttributeOptionJson>
{
	protected abstract Task<CabinetAttributeDefinitionJson> GetAttributeDefinitionAsync(ApiClient ApiClient);
	protected abstract Task<string> GetRepositoryAsync(ApiClient ApiClient);

	protected override async IAsyncEnumerable<AttributeOptionJson> GetValuesAsync()
	{
		// With no default client, the sequence is empty and neither abstract method is called.
		if (ApiClients.DefaultClient is not { } client) { yield break; }

		var repository = await GetRepositoryAsync(client).DefaultAwait();
		var definition = await GetAttributeDefinitionAsync(client).DefaultAwait();
		// The repository is fetched before the definition; if no picklist query can be formed from
		// them, nothing is yielded.
		if (client.AttributePicklist.TryGetQuery(repository, definition) is not { } query) { yield break; }

		await foreach (var item in query.DefaultAwait())
		{
			yield return item;
		}
	}
}
