namespace System.Collections.Generic;

public static class DictionaryExtensions_Class_Struct
{
	/// <summary>
	/// The value under Key, or Default (e.g. null) when the key is absent.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> This, TKey Key, TValue? Default)
		where TKey : class
		where TValue : struct
		=> This.TryGetValue(Key, out var Value) ? Value : Default;
}
