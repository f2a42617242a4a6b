namespace System.Collections.Generic;

public static class CollectionExtensions_Consuming
{
	/// <summary>
	/// Takes the first item out of the collection and yields it, again and again until the
	/// collection is empty; items added meanwhile are yielded too.
	/// </summary>
	public static IEnumerable<T> GetConsumingEnumerableFirst<T>(this ICollection<T> This)
	{
		while (This.Count > 0)
		{
			var Item = This.First();
			This.Remove(Item);
			yield return Item;
		}
	}

	/// <summary>
	/// Takes the first item that meets the condition out of the collection and yields it, again and
	/// again until no item meets it.
	/// </summary>
	public static IEnumerable<T> GetConsumingEnumerableFirst<T>(this ICollection<T> This, Func<T, bool> Predicate)
	{
		while (This.Where(Predicate).Take(1).ToList() is [var Item])
		{
			This.Remove(Item);
			yield return Item;
		}
	}

	/// <inheritdoc cref="GetConsumingEnumerableFirst{T}(ICollection{T})"/>
	public static IEnumerable<T> GetConsumingEnumerableFirst<T>(this Queue<T> This)
	{
		while (This.TryDequeue(out var Item))
			yield return Item;
	}
}
