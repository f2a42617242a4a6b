namespace System;

public static partial class StringExtensions_NullAndEmpty
{
	/// <summary>
	/// A null string becomes "", as <see cref="EmptyIfNull"/> does; other strings are returned as they are.
	/// </summary>
	public static string NotNull(this string? This) => This ?? "";
}
