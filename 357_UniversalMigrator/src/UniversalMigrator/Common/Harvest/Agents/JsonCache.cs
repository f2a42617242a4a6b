using System.Collections.Generic;
using UniversalMigrator.Connectivity.Harvest;

namespace UniversalMigrator.Common.Harvest.Agents;

/// <summary>
/// Every record of one JSON kind, read through the client's endpoint for it.
/// </summary>
public class JsonCache<TJson>
	: ApiCache<TJson>
	where TJson : class
{
	/// <summary>
	/// Fails with an exception rather than yielding nothing when the client has no endpoint for
	/// TJson.
	/// </summary>
	protected override async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		var Endpoint = ApiClient.Endpoint<TJson>() ?? throw new OperationNotImplementedForTypeException<TJson>();
		await foreach (var item in Endpoint.EnumerateAsync().DefaultAwait())
		{
			yield return item;
		}
	}
}
