namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with "_", e.g. ["arm", "x64"] gives "arm_x64".
	/// </summary>
	public static string JoinUnderscore<T>(this IEnumerable<T> This) => This.Join("_");
}
