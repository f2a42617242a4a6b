/*
 * Streams all object instances of one named table from the default API client to fill a
 * string-keyed cache. Subclasses supply the table name, and the name-to-id and id-to-fields
 * lookups must be set when the object is built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Playwright;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Translators;
using UniversalMigrator.Updates.DevTools;

namespace UniversalMigrator.Common.CenterBase;

public abstract class ObjectInstanceApiCache : DictionaryApiCache<string, ObjectInstanceJson>
{
	protected string TableName { get; }

	public required ObjectDefinitions_ByDefinitionName TableNames { protected get; init; }

	public required DefinitionFields_ByObjectDefinitionId TableFields { protected get; init; }

	protected ObjectInstanceApiCache(string TableName)
	{
		this.TableName = TableName;
	}

	protected override async IAsyncEnumerable<ObjectInstanceJson> GetValuesAsync()
	{
		// Yields nothing when the default client is not an ApiClient or the table name has no id,
		// so the cache ends up empty instead of failing.
		if (ApiClients.DefaultClient is ApiClient Client && TableNames.ById.TryGetValue(TableName, out long TableId))
		{
			List<FieldDefinitionJson> TableFields = this.TableFields.ByIds[TableId].ToList();
			// A table without field definitions also yields nothing, because the query is built
			// from these fields.
			if (TableFields.Any())
			{
				// A copy of the query is made with its thread count set to the web-request
				// concurrency limit, and its results are then streamed item by item.
				await foreach (ObjectInstanceJson Instance in ((await Client.ObjectInstances.GetQueryAsync(TableId, TableFields).DefaultAwait()) with { Threads = AgentConcurrency.WebRequests }).AsItems().DefaultAwait())
				{
					yield return Instance;
				}
			}
		}
	}
}
