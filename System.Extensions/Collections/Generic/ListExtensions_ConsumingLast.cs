namespace System.Collections.Generic;

public static class ListExtensions_ConsumingLast
{
	/// <summary>
	/// Takes the last item off the list and yields it, again and again until the list is empty;
	/// items added meanwhile are taken too.
	/// </summary>
	public static IEnumerable<T> GetConsumingEnumerableLast<T>(this List<T> This)
	{
		while (This.Count > 0)
		{
			var Item = This[^1];
			This.RemoveAt(This.Count - 1);
			yield return Item;
		}
	}
}
