namespace System.Linq;

public static class ILookupExtensions_TryGetValue
{
	/// <summary>
	/// The elements under the key; none where the key is absent.
	/// </summary>
	public static IEnumerable<TElement> TryGetValue<TKey, TElement>(this ILookup<TKey, TElement> This, TKey Key) => This[Key];
}
