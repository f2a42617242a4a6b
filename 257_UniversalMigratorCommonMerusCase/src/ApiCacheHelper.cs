/*
 * Fans one API call out per parent key, taking the keys in descending order and bounding
 * concurrency by the web request setting.
 */
using UniversalMigrator.Agents;
using System.Threading.Tasks;

namespace UniversalMigrator.Common.MerusCase.Caching;

internal static class ApiCacheHelper
{
	#region Get Items
	/// <summary>
	/// Each key gives one awaited result, and keys whose call returns null produce no item.
	/// </summary>
	public static IAsyncEnumerable<TValue> GetItemsAsync<TParentKey, TValue>(IEnumerable<TParentKey> Keys, Func<TParentKey, Task<TValue?>> SafeGetAsync)
			where TValue : class =>
		Keys
			.OrderDescending()
			.ToAsyncEnumerable()
			.ConvertAsync(SafeGetAsync, Proposed_Concurrency: () => AgentConcurrency.WebRequests)
			.WhereIsNotNull();


	/// <summary>
	/// Uses the keys of the parent cache's ById map as the key set.
	/// </summary>
	public static IAsyncEnumerable<TValue> GetItemsAsync<TParentKey, TParentValue, TValue>(AsyncDictionary<TParentKey, TParentValue, TParentValue> Cache,
																						   Func<TParentKey, Task<TValue?>> SafeGetAsync)
			where TParentValue : class
			where TValue : class =>
		GetItemsAsync(Cache.ById.Keys, SafeGetAsync);

	/// <summary>
	/// Each key gives a stream of items, and these streams are merged into one sequence.
	/// </summary>
	public static IAsyncEnumerable<TValue> GetItemsAsync<TParentKey, TValue>(IEnumerable<TParentKey> Keys, Func<TParentKey, IAsyncEnumerable<TValue>> SafeGetAsync)
			where TValue : class =>
		Keys
			.OrderDescending()
			.Select(SafeGetAsync)
			.MergeAsync(Proposed_Concurrency: () => AgentConcurrency.WebRequests);

	/// <summary>
	/// Works like the parent-cache overload above, but each key gives a stream of items.
	/// </summary>
	public static IAsyncEnumerable<TValue> GetItemsAsync<TParentKey, TParentValue, TValue>(AsyncDictionary<TParentKey, TParentValue, TParentValue> Cache,
																						   Func<TParentKey, IAsyncEnumerable<TValue>> SafeGetAsync)
			where TParentValue : class
			where TValue : class =>
		GetItemsAsync(Cache.ById.Keys, SafeGetAsync);
    #endregion
}
