namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with Depth slashes between each two, e.g. ["sites", "team"] with 1 gives "sites/team".
	/// </summary>
	public static string JoinPathWeb<T>(this IEnumerable<T> This, int Depth) => This.Join("/", Depth);
}
