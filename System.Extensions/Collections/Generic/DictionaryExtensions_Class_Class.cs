namespace System.Collections.Generic;

public static class DictionaryExtensions_Class_Class
{
	/// <summary>
	/// The value under Key, or Default (null when not given) when Key is null or absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> This, TKey? Key, TValue? Default = default)
		where TKey : class
		where TValue : class
		=> Key is not null && This.TryGetValue(Key, out var Value) ? Value : Default;
}
