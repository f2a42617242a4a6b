namespace System.Collections.Concurrent;

/// <summary>
/// A set that several threads add to at once, e.g. the codes already seen; items are compared
/// with the given comparer.
/// </summary>
public class ConcurrentHashSet<T> where T : notnull
{
	private readonly ConcurrentDictionary<T, byte> Items;

	public ConcurrentHashSet(IEqualityComparer<T>? Comparer = null)
	{
		Items = new(Comparer);
	}

	/// <summary>
	/// Adds the item; false when the set holds it already.
	/// </summary>
	public bool TryAdd(T Item) => Items.TryAdd(Item, 0);
}
