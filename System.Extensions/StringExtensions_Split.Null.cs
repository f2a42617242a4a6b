namespace System;

public static partial class StringExtensions_Split
{
	/// <summary>
	/// Splits at every null character, e.g. "a\0b" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitNull(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split('\0', Options) ?? [];
}
