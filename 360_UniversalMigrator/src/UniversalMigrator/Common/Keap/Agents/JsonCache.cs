/*
 * Generic cache that fills itself by enumerating the Keap endpoint the client exposes for the JSON
 * type, with JsonCache as the concrete, member-free form.
 */
using System;
using System.Agents;
using System.Collections.Generic;
using UniversalMigrator.Connectivity.Keap;

namespace UniversalMigrator.Common.Keap.Agents;

public class JsonCache<TJson>
	: JsonCacheBase<TJson>
	where TJson : class
{
}

public abstract class JsonCacheBase<TJson>
	: ApiCache<TJson>
	where TJson : class
{
	protected override async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		var Endpoint = ApiClient.Endpoint<TJson>();
		// A type with no endpoint throws instead of silently producing an empty cache.
		if (Endpoint is null)
		{
			throw new OperationNotImplementedForTypeException<TJson>();
		}
		await foreach (var item in Endpoint.EnumerateAsync().DefaultAwait())
		{
			yield return item;
		}
	}
}
