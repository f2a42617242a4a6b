namespace System.Collections.Immutable;

public static class ImmutableArrayExtensions
{
	/// <summary>
	/// The item at Index, or null when the index is outside the array.
	/// </summary>
	public static T? GetIfPresent<T>(this ImmutableArray<T> This, int Index) where T : struct
		=> Index >= 0 && Index < This.Length ? This[Index] : null;

	/// <summary>
	/// The item at Index, or default (null) when the index is outside the array, e.g. the second
	/// of the attributes found.
	/// </summary>
	public static T? TryGetValue<T>(this ImmutableArray<T> This, int Index)
		=> Index >= 0 && Index < This.Length ? This[Index] : default;
}
