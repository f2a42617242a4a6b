namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with Depth spaces between each two, e.g. ["John", "Smith"] and 1 give "John Smith".
	/// </summary>
	public static string JoinSpace<T>(this IEnumerable<T> This, int Depth) => This.Join(new string(' ', Depth));
}
