namespace System.Collections.Generic;

public static class CollectionExtensions_ConsumingLast
{
	/// <summary>
	/// Takes the last item off the list and yields it, again and again until the list is empty.
	/// </summary>
	public static IEnumerable<T> GetConsumingEnumerableLast<T>(this LinkedList<T> This)
	{
		while (This.Last is { } Node)
		{
			This.RemoveLast();
			yield return Node.Value;
		}
	}
}
