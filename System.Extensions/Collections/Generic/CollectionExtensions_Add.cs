namespace System.Collections.Generic;

public static class CollectionExtensions_Add
{
	/// <summary>
	/// Adds every item of Values, in order; null adds nothing.
	/// </summary>
	public static void Add<T>(this ICollection<T> This, params IEnumerable<T>? Values)
	{
		foreach (var Item in Values ?? [])
			This.Add(Item);
	}

	/// <summary>
	/// Adds every item of each of the given sequences, in order; null adds nothing.
	/// </summary>
	public static void Add<T>(this ICollection<T> This, IEnumerable<IEnumerable<T>>? Values)
	{
		foreach (var Items in Values ?? [])
			This.Add(Items);
	}
}
