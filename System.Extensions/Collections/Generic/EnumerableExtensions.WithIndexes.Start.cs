namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Pairs each item with its position counted from Start, e.g. ["a", "b"] with 1 gives (1, "a"), (2, "b").
	/// </summary>
	public static IEnumerable<IndexedItem<T>> WithIndexes<T>(this IEnumerable<T> This, int Start) => This.Select((Item, Index) => new IndexedItem<T>(Start + Index, Item));
}
