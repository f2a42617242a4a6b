namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with "-", e.g. ["x", "Sent-At"] gives "x-Sent-At".
	/// </summary>
	public static string JoinDash<T>(this IEnumerable<T> This) => This.Join("-");
}
