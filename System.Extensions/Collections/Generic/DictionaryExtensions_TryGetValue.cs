namespace System.Collections.Generic;

public static class DictionaryExtensions_TryGetValue
{
	/// <summary>
	/// The value under Key, or default when Key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> This, TKey? Key) => Key is not null && This.TryGetValue(Key, out var Value) ? Value : default;

	/// <summary>
	/// The value under Key, or default when Key is null or absent, for a dictionary handed on as
	/// <see cref="IDictionary{TKey, TValue}"/>. It yields to the overload above wherever both fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> This, TKey? Key) => Key is not null && This.TryGetValue(Key, out var Value) ? Value : default;
}
