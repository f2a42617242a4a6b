namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with ";", e.g. ["Data Source=(local)", "Initial Catalog=ZZZ"] gives
	/// "Data Source=(local);Initial Catalog=ZZZ".
	/// </summary>
	public static string JoinSemicolon<T>(this IEnumerable<T> This) => This.Join(";");

	/// <summary>
	/// Joins with "|", e.g. ["a", "b"] gives "a|b".
	/// </summary>
	public static string JoinPipe<T>(this IEnumerable<T> This) => This.Join("|");
}
