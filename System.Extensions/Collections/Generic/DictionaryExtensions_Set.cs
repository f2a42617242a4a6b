namespace System.Collections.Generic;

public static class DictionaryExtensions_Set
{
	/// <summary>
	/// Sets each key to its value: a key already present takes the new value, a new key is added.
	/// </summary>
	public static void Set<TKey, TValue>(this IDictionary<TKey, TValue> This, IEnumerable<KeyValuePair<TKey, TValue>> Items)
	{
		foreach (var Item in Items)
			This[Item.Key] = Item.Value;
	}
}
