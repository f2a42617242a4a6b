namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Turns (key, value) tuples into key-value pairs, in order.
	/// </summary>
	public static IEnumerable<KeyValuePair<TKey, TValue>> ToKeyValuePairs<TKey, TValue>(this IEnumerable<(TKey, TValue)> This)
		=> This.Select(x => KeyValuePair.Create(x.Item1, x.Item2));
}
