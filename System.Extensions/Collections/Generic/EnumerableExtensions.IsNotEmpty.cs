namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// True when the sequence has an item (a collection is asked its count instead).
	/// </summary>
	public static bool IsNotEmpty<T>(this IEnumerable<T> This) => This.Any();
}
