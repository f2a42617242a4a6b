/*
 * Fills a long-keyed dictionary cache with object definitions fetched by a single PageAsync call
 * on the default API client.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.CenterBase;

namespace UniversalMigrator.Common.CenterBase;

/// <summary>
/// LOOKUP: Id → Definition
/// </summary>
public class ObjectDefinitions : DictionaryApiCache<long, ObjectDefinitionJson>
{
	protected override async IAsyncEnumerable<ObjectDefinitionJson> GetValuesAsync()
	{
		// A null or non-ApiClient default client yields nothing.
		if (ApiClients.DefaultClient is UniversalMigrator.Connectivity.CenterBase.ApiClient ApiClient)
		{
			var Values = await ApiClient.ObjectDefinitions.PageAsync().DefaultAwait();

			foreach (var Value in Values)
				yield return Value;
		}
	}
}
