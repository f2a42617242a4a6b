namespace System.Collections.Generic;

public static class DictionaryExtensions_TryGetValue
{
	/// <summary>
	/// The value under Key, or default when the key is absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey Key) => This.TryGetValue(Key, out var Value) ? Value : default;
}
