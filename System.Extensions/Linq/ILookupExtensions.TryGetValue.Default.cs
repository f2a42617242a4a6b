namespace System.Linq;

public static class ILookupExtensions_TryGetValue_Default
{
	/// <summary>
	/// The elements under Key (none where it is absent); where Key is null, Default, or none when
	/// Default is null too.
	/// </summary>
	public static IEnumerable<TElement> TryGetValue<TKey, TElement>(this ILookup<TKey, TElement> This, TKey? Key, IEnumerable<TElement>? Default)
		where TKey : struct
		=> Key is { } Value ? This[Value] : Default ?? [];

	/// <inheritdoc cref="TryGetValue{TKey, TElement}(ILookup{TKey, TElement}, TKey?, IEnumerable{TElement}?)"/>
	public static IEnumerable<TElement> TryGetValue<TKey, TElement>(this ILookup<TKey, TElement> This, TKey? Key, IEnumerable<TElement>? Default)
		where TKey : class
		=> Key is not null ? This[Key] : Default ?? [];
}
