namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with Depth backslashes between each two, e.g. ["a", "b"] with 1 gives "a\b".
	/// </summary>
	public static string JoinPathWindows<T>(this IEnumerable<T> This, int Depth) => This.Join("\\", Depth);
}
