namespace System.Collections.Generic;

public static class DictionaryExtensions_TryGetValue_NullableKey
{
	/// <summary>
	/// The value under Key, or default when Key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key)
		where TKey : struct
		=> Key is { } Value ? This.TryGetValue(Value) : default;
}
