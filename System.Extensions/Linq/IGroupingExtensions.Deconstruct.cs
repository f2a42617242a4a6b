namespace System.Linq;

public static class IGroupingExtensions_Deconstruct
{
	/// <summary>
	/// A group as its key and its elements, so that a loop over a lookup can name both.
	/// </summary>
	public static void Deconstruct<TKey, TElement>(this IGrouping<TKey, TElement> This, out TKey Key, out IEnumerable<TElement> Elements)
	{
		Key = This.Key;
		Elements = This;
	}
}
