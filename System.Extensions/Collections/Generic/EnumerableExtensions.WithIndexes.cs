namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Pairs each item with its zero-based position, e.g. ["a", "b"] gives (0, "a"), (1, "b").
	/// </summary>
	public static IEnumerable<IndexedItem<T>> WithIndexes<T>(this IEnumerable<T> This) => This.Select((Item, Index) => new IndexedItem<T>(Index, Item));

	/// <summary>
	/// The items of all the inner sequences, in order.
	/// </summary>
	public static IEnumerable<T> SelectMany<T>(this IEnumerable<IEnumerable<T>> This) => This.SelectMany(x => x);

	/// <summary>
	/// A queue holding the items in order, the first item at its head.
	/// </summary>
	public static Queue<T> ToQueue<T>(this IEnumerable<T> This) => new(This);

	/// <summary>
	/// The position of the last item that matches, or -1 when none does.
	/// </summary>
	public static int LastIndexWhere<T>(this IList<T> This, Func<T, bool> Predicate)
	{
		for (int i = This.Count - 1; i >= 0; i--)
		{
			if (Predicate(This[i]))
				return i;
		}
		return -1;
	}
}

/// <summary>
/// An item with its position; callers read the item as <see cref="Item"/> or as <see cref="Value"/>.
/// </summary>
public readonly record struct IndexedItem<T>(int Index, T Item)
{
	public T Value => Item;
}
