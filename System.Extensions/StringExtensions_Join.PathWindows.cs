namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// The items joined with "\", e.g. ["a", "b"] gives "a\b"; no items give "".
	/// </summary>
	public static string JoinPathWindows<T>(this IEnumerable<T> This) => This.Join("\\");
}
