namespace System;

public static partial class StringExtensions_Text
{
	/// <summary>
	/// Puts a space for each line break, e.g. "a\r\nb" gives "a b"; null gives "".
	/// </summary>
	public static string AsSingleLine(this string? This) => This?.ReplaceLineEndings(" ") ?? "";
}
