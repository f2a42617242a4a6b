namespace System.Collections.Concurrent;

public static class ConcurrentBagExtensions
{
	/// <summary>
	/// Adds every item of Values, e.g. the children queued for one parent.
	/// </summary>
	public static void Add<T>(this ConcurrentBag<T> This, IEnumerable<T> Values)
	{
		foreach (var Item in Values)
			This.Add(Item);
	}
}
