namespace System.Collections.Immutable;

public static class ImmutableDictionaryExtensions_ToImmutableDictionary
{
	/// <summary>
	/// A dictionary of (key, value) tuples; a key given twice throws, as
	/// <see cref="ImmutableDictionary.ToImmutableDictionary{TKey, TValue}(IEnumerable{KeyValuePair{TKey, TValue}})"/> does.
	/// </summary>
	public static ImmutableDictionary<TKey, TValue> ToImmutableDictionary<TKey, TValue>(this IEnumerable<(TKey Key, TValue Value)> This) where TKey : notnull
		=> This.Select(x => KeyValuePair.Create(x.Key, x.Value)).ToImmutableDictionary();
}
