namespace System;

public static partial class StringExtensions_NullAndEmpty
{
	/// <summary>
	/// A null string becomes "", as <see cref="EmptyIfNull"/> does.
	/// </summary>
	public static string NullAsEmpty(this string? This) => This ?? "";
}
