namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with " ", e.g. ["John", "Smith"] gives "John Smith".
	/// </summary>
	public static string JoinSpace<T>(this IEnumerable<T> This) => This.Join(" ");

	/// <summary>
	/// Joins with ",", e.g. ["a", "b"] gives "a,b".
	/// </summary>
	public static string JoinComma<T>(this IEnumerable<T> This) => This.Join(",");

	/// <summary>
	/// Joins with Depth dots between each two, e.g. ["Result", "Id"] gives "Result.Id".
	/// </summary>
	public static string JoinDot<T>(this IEnumerable<T> This, int Depth = 1) => This.Join(new string('.', Depth));

	/// <summary>
	/// Joins with the default separator " - ", e.g. ["Unnamed", "42"] gives "Unnamed - 42".
	/// </summary>
	public static string JoinSeparator<T>(this IEnumerable<T> This) => This.Join(" - ");
}
