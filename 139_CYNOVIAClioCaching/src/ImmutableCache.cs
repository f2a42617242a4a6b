/*
 * Keeps an item cache keyed by TKey and a query cache that maps string keys to result sets, both
 * held as immutable dictionaries inside a record. Nothing changes in place: GetOrAdd and Clear
 * return a new cache, so callers must keep the returned instance or the new entries are lost.
 * Query results reuse item values that are already cached, so an item keeps the first value it was
 * stored with.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;

namespace CYNOVIA.Clio.Caching;

public record ImmutableCache<TKey, TValue>
	where TKey : notnull
{
	public ImmutableCache()
	{
		QueryCache = ImmutableDictionary<string, ImmutableDictionary<TKey, TValue>>.Empty;
		ItemCache = ImmutableDictionary<TKey, TValue>.Empty;
	}

	// Shallow copy constructor ("with" expression)
	protected ImmutableCache(ImmutableCache<TKey, TValue> original)
	{
		QueryCache = original.QueryCache;
		ItemCache = original.ItemCache;
	}

	public ImmutableDictionary<string, ImmutableDictionary<TKey, TValue>> QueryCache { get; private set; }

	public ImmutableDictionary<TKey, TValue> ItemCache { get; private set; }

	public ImmutableCache<TKey, TValue> Clear()
	{
		return new ImmutableCache<TKey, TValue>();
	}

	public bool TryGetValue(TKey Key, [MaybeNullWhen(false)] out TValue Value)
	{
		return ItemCache.TryGetValue(Key, out Value);
	}

	public bool TryGetValue(string CacheKey, [MaybeNullWhen(false)] out ImmutableDictionary<TKey, TValue> Value)
	{
		var Result = false;
		// A null CacheKey returns false without looking anything up.
		Value = null;

		if (CacheKey != null)
		{
			Result = QueryCache.TryGetValue(CacheKey, out var TempValue);
			Value = TempValue!;
		}

		return Result;
	}

	public ImmutableCache<TKey, TValue> GetOrAdd(TKey Key, Func<TValue> GetValue, out TValue Value)
	{
		var CurrentItemCache = ItemCache;

		if (!CurrentItemCache.TryGetValue(Key, out Value))
		{
			Value = GetValue();

			// A null from GetValue is handed back to the caller but not stored, so the next call
			// runs GetValue again.
			if (Value is { } ValueExist)
			{
				CurrentItemCache = CurrentItemCache.SetItem(Key, ValueExist);
			}
		}

		return this with
		{
			ItemCache = CurrentItemCache
		};
	}

	public ImmutableCache<TKey, TValue> GetOrAdd(Func<IEnumerable<KeyValuePair<TKey, TValue>>> GetValues,
		out ImmutableDictionary<TKey, TValue> Values)
	{
		// With a null CacheKey the query runs on every call and its result is not stored, though
		// new items still enter ItemCache.
		return GetOrAdd(null!, GetValues, out Values);
	}

	public ImmutableCache<TKey, TValue> GetOrAdd(
		string CacheKey,
		Func<IEnumerable<KeyValuePair<TKey, TValue>>> GetValues,
		out ImmutableDictionary<TKey, TValue> Values)
	{
		var CurrentQueryCache = QueryCache;
		var CurrentItemCache = ItemCache;

		if (CacheKey != null && CurrentQueryCache.TryGetValue(CacheKey, out var FoundItem))
		{
			Values = FoundItem;
		}
		else
		{
			// ToImmutableDictionary throws if GetValues yields the same key twice.
			var Items = GetValues().ToImmutableDictionary();
			var Add = new Dictionary<TKey, TValue>();
			var EarlierItems = new Dictionary<TKey, TValue>();

			foreach (var Item in Items)
			{
				// Cached items win over fetched ones: if key 5 is cached as A and the fetch
				// returns B, the result holds A and ItemCache keeps A.
				if (CurrentItemCache.TryGetValue(Item.Key, out var EarlierItem))
				{
					EarlierItems[Item.Key] = EarlierItem;
				}
				else
				{
					Add[Item.Key] = Item.Value;
				}
			}

			CurrentItemCache = CurrentItemCache.SetItems(Add);
			var QueryResult = ImmutableDictionary<TKey, TValue>.Empty
				.SetItems(EarlierItems)
				.SetItems(Add);

			if (CacheKey != null)
			{
				CurrentQueryCache = CurrentQueryCache.SetItem(CacheKey, QueryResult);
			}

			Values = QueryResult;
		}

		return this with
		{
			QueryCache = CurrentQueryCache,
			ItemCache = CurrentItemCache
		};
	}
}
