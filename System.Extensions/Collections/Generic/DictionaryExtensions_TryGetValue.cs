namespace System.Collections.Generic;

public static class DictionaryExtensions_TryGetValue
{
	/// <summary>
	/// The value under Key, or default when Key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key) => Key is not null && This.TryGetValue(Key, out var Value) ? Value : default;
}
