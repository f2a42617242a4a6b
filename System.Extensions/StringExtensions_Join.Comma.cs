namespace System;

public static partial class StringExtensions_Join
{
	/// <summary>
	/// Joins with Depth commas between each two, e.g. ["id", "name"] with 1 gives "id,name".
	/// </summary>
	public static string JoinComma<T>(this IEnumerable<T> This, int Depth) => This.Join(new string(',', Depth));
}
