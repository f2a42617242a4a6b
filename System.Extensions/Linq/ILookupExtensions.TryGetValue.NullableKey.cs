namespace System.Linq;

public static class ILookupExtensions_TryGetValue_NullableKey
{
	/// <summary>
	/// The elements under Key; none where Key is null or absent.
	/// </summary>
	public static IEnumerable<TElement> TryGetValue<TKey, TElement>(this ILookup<TKey, TElement> This, TKey? Key)
		where TKey : struct
		=> Key is { } Value ? This[Value] : [];
}
