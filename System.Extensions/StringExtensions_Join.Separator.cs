namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with Depth default separators " - " between each two, e.g. ["Unnamed", "42"] with 1
	/// gives "Unnamed - 42".
	/// </summary>
	public static string JoinSeparator<T>(this IEnumerable<T> This, int Depth) => This.Join(" - ", Depth);

	/// <summary>
	/// Joins with the given separator, e.g. ["00009", "Dow estate"] with " " gives "00009 Dow estate".
	/// </summary>
	public static string JoinSeparator<T>(this IEnumerable<T> This, string Separator) => This.Join(Separator);
}
