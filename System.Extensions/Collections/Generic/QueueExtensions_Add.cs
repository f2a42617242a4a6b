namespace System.Collections.Generic;

public static class QueueExtensions_Add
{
	/// <summary>
	/// Enqueues every item of Values, in order; null adds nothing (as
	/// <see cref="CollectionExtensions_Add"/> does for a collection).
	/// </summary>
	public static void Add<T>(this Queue<T> This, params IEnumerable<T>? Values)
	{
		foreach (var Item in Values ?? [])
			This.Enqueue(Item);
	}
}
