namespace System.Collections.Generic;

public static class DictionaryExtensions_Add
{
	/// <summary>
	/// Adds the pair's value under its key; an existing key throws, as with Add(Key, Value).
	/// </summary>
	public static void Add<TKey, TValue>(this IDictionary<TKey, TValue> This, KeyValuePair<TKey, TValue> Item) => This.Add(Item.Key, Item.Value);
}
