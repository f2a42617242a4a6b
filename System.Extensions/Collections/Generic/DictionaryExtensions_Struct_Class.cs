namespace System.Collections.Generic;

public static class DictionaryExtensions_Struct_Class
{
	/// <summary>
	/// The value under Key, or Default (e.g. null) when the key is absent; e.g. a custom attribute
	/// by its numeric id.
	/// </summary>
	public static TValue? TryGetValue<TKey, TValue>(this IDictionary<TKey, TValue> This, TKey Key, TValue? Default)
		where TKey : struct
		where TValue : class
		=> This.TryGetValue(Key, out var Value) ? Value : Default;
}
