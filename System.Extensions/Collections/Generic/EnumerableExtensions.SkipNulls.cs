namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// Drops the null items and keeps the item type, so [null, 1, 2] of long? gives [1, 2] of long?
	/// and a following Min or FirstOrDefault still answers null when nothing is left.
	/// </summary>
	public static IEnumerable<T> SkipNulls<T>(this IEnumerable<T> This) => This.Where(Item => Item is not null);
}
