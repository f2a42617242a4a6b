namespace System.Collections.Generic;

public static partial class EnumerableExtensions
{
	/// <summary>
	/// The items that the range covers, cut to the sequence, e.g. ^2.. gives the last two and 3.. all
	/// after the third.
	/// </summary>
	public static IEnumerable<T> TakeRange<T>(this IEnumerable<T> This, Range Range) => This.Take(Range);
}
