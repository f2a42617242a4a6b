using System.Collections.Immutable;

namespace UniversalMigrator.Extract.PracticeEvolve;

/// <summary>
/// Lookups into the legacy caches in the shape that the agents call them.
/// </summary>
internal static class CacheExtensions
{
	/// <summary>
	/// The cached row with the given id, or null where the cache has none.
	/// </summary>
	public static Task<TValue?> TryGetValueAsync<TKey, TValue>(this ImmutableDictionary<TKey, TValue> This, TKey Key)
		where TKey : notnull
		where TValue : class
	{
		return Task.FromResult(This.TryGetValue(Key, out var Value) ? Value : null);
	}

	/// <summary>
	/// The cached row with the given id, or null where the id is null or the cache has none.
	/// </summary>
	public static Task<TValue?> TryGetValueAsync<TKey, TValue>(this ImmutableDictionary<TKey, TValue> This, TKey? Key)
		where TKey : struct
		where TValue : class
	{
		return Task.FromResult(Key is { } Value ? This.TryGetValue(Value, out var Found) ? Found : null : null);
	}

	/// <summary>
	/// The rows grouped under the given key, or <paramref name="Default"/> (none when null) where the
	/// lookup holds none.
	/// </summary>
	public static IEnumerable<TValue> TryGetValue<TKey, TValue>(this ILookup<TKey?, TValue> This, TKey Key, IEnumerable<TValue>? Default)
		where TKey : struct
	{
		return This.Contains(Key) ? This[Key] : Default ?? [];
	}
}
