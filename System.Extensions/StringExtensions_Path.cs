namespace System;

public static partial class StringExtensions_Path
{
	/// <summary>
	/// Splits at every "/" and "\", e.g. "a/b\c" gives ["a", "b", "c"]; null gives no parts.
	/// </summary>
	public static string[] SplitPath(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split(['/', '\\'], Options) ?? [];

	/// <summary>
	/// Joins with "/", e.g. ["", "a", "b"] gives "/a/b".
	/// </summary>
	public static string JoinPathUnix<T>(this IEnumerable<T> This) => This.Join("/");
}
