/*
 * Streams the schema of each table in the table cache through the default API client and skips
 * null schemas; with no default client it yields nothing.
 */
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents;

public class FullSchemaApiCache : ApiCache<SchemaJson>
{
	public required TableApiCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<SchemaJson> GetValuesAsync()
	{
		var ApiClient = ApiClients.DefaultClient;
		if (ApiClient is not null)
		{
			foreach (var x in Cache.Values)
			{
				var schema = await ApiClient.Schemas.GetAsync(x.Name).DefaultAwait();
				if (schema is not null)
				{
					yield return schema;
				}
			}
		}
	}
}
