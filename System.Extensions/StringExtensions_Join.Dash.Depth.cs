namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with Depth dashes between each two, e.g. ["555", "1234"] with 1 gives "555-1234".
	/// </summary>
	public static string JoinDash<T>(this IEnumerable<T> This, int Depth) => This.Join("-", Depth);
}
