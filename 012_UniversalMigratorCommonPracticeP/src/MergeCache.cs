/*
 * Combines several sources into one cache: each arity adds one required source property and
 * overrides GetValuesAsync to pass all its sources, in the order Cache1, Cache2, Cache3, to one
 * shared method that flattens them.
 */
using UniversalMigrator.Connectivity.PracticePanther;

namespace UniversalMigrator.Common.PracticePanther.Agents;

public class MergeCache<TValue, TCache1, TCache2, TCache3> : MergeCache<TValue, TCache1, TCache2> where TCache1 : IAsyncEnumerable<TValue> where TCache2 : IAsyncEnumerable<TValue> where TCache3 : IAsyncEnumerable<TValue>
{
	public required TCache3 Cache3 { protected get; init; }

	protected override IAsyncEnumerable<TValue> GetValuesAsync()
	{
		return GetValuesAsync(Cache1, Cache2, Cache3);
	}
}

public class MergeCache<TValue, TCache1, TCache2> : MergeCache<TValue, TCache1> where TCache1 : IAsyncEnumerable<TValue> where TCache2 : IAsyncEnumerable<TValue>
{
	public required TCache2 Cache2 { protected get; init; }

	protected override IAsyncEnumerable<TValue> GetValuesAsync()
	{
		return GetValuesAsync(Cache1, Cache2);
	}
}

public class MergeCache<TValue, TCache1> : MergeCache<TValue> where TCache1 : IAsyncEnumerable<TValue>
{
	public required TCache1 Cache1 { protected get; init; }

	protected override IAsyncEnumerable<TValue> GetValuesAsync()
	{
		return GetValuesAsync(Cache1);
	}

	/// <summary>
	/// Sources are flattened with SelectMany, and entries are neither filtered nor deduplicated
	/// before they reach the dictionary base.
	/// </summary>
	protected IAsyncEnumerable<TValue> GetValuesAsync(params IAsyncEnumerable<TValue>[] Caches)
	{
		return Caches.SelectMany();
	}
}

/// <summary>
/// Root with no members of its own, so every arity is an AsyncDictionary keyed by string.
/// </summary>
public abstract class MergeCache<TValue> : AsyncDictionary<string, TValue>
{
}
