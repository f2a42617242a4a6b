/*
 * Fetches one record per id from the client's JSON endpoint and skips ids already in the ignore
 * cache; subclasses provide the ids by overriding GetAllIds, whose default of none yields an empty
 * cache.
 */
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

public abstract class GetCache<TJson, TIgnore> : ApiCache<TJson> where TJson : IdJsonBase where TIgnore : ApiCache<TJson>
{
	public required TIgnore IgnoreCache { protected get; init; }

	protected virtual IEnumerable<string> GetAllIds()
	{
		return [];
	}

	protected virtual IAsyncEnumerable<string> GetValidIds()
	{
		// Drops nulls and duplicates and orders descending before filtering; for example, ids b,
		// null, a, b with a ignored leave just b.
		return GetAllIds().WhereIsNotNull().Distinct().OrderDescending()
			.ToList()
			.Where(IsNotIgnored)
			.OrderDescending()
			.ToList()
			.ToAsyncEnumerable();
	}

	private bool IsNotIgnored(string x)
	{
		return !IgnoreCache.ById.ContainsKey(x);
	}

	[SuppressMessage("Style", "VSTHRD103:Call async methods when in an async method", Justification = "<Pending>")]
	protected override async IAsyncEnumerable<TJson> GetValuesAsync(ApiClient ApiClient)
	{
		if (ApiClient.Endpoint<TJson>() is JsonEndpoint<TJson> Endpoint)
		{
			// Requests run under the concurrency limit from AgentConcurrency.WebRequests, and
			// lookups that return null are left out.
			await foreach (TJson Value in GetValidIds().ConvertAsync(x => Endpoint.GetAsync(x), () => AgentConcurrency.WebRequests).WhereIsNotNull().DefaultAwait())
			{
				yield return Value;
			}
		}
		else
		{
			// Because this is an async iterator, a type without a JsonEndpoint fails on first
			// enumeration, not when the method is called.
			throw new OperationNotImplementedForTypeException<TJson>();
		}
	}
}
