namespace System.Linq;

/// <summary>
/// Shared lookups.
/// </summary>
public static class ILookups<TKey, TElement>
{
	/// <summary>
	/// A lookup with no keys.
	/// </summary>
	public static ILookup<TKey, TElement> Empty { get; } = Array.Empty<TElement>().ToLookup(x => default(TKey)!);
}
