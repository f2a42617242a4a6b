namespace System.Collections.Immutable;

public static class ImmutableDictionaryExtensions_SetItems
{
	/// <summary>
	/// Sets each key to its value, as <see cref="ImmutableDictionary{TKey, TValue}.SetItems"/> does
	/// for pairs: a later pair for the same key wins.
	/// </summary>
	public static ImmutableDictionary<TKey, TValue> SetItems<TKey, TValue>(this ImmutableDictionary<TKey, TValue> This, params IEnumerable<(TKey Key, TValue Value)> Items) where TKey : notnull
		=> This.SetItems(Items.Select(x => KeyValuePair.Create(x.Key, x.Value)));
}
