namespace System.Collections.Generic;

public static class DictionaryExtensions_Add
{
	/// <summary>
	/// Adds the pair's value under its key; an existing key throws, as with Add(Key, Value).
	/// </summary>
	public static void Add<TKey, TValue>(this IDictionary<TKey, TValue> This, KeyValuePair<TKey, TValue> Item) => This.Add(Item.Key, Item.Value);

	/// <summary>
	/// Adds each pair; with Replace a key already present takes the new value (as
	/// <see cref="DictionaryExtensions_Set.Set"/>), without it an existing key throws.
	/// </summary>
	public static void Add<TKey, TValue>(this IDictionary<TKey, TValue> This, IEnumerable<KeyValuePair<TKey, TValue>> Items, bool Replace)
	{
		foreach (var Item in Items)
		{
			if (Replace)
				This[Item.Key] = Item.Value;
			else
				This.Add(Item.Key, Item.Value);
		}
	}
}
