namespace System;

public static partial class StringExtensions_Split
{
	/// <summary>
	/// Splits at every "-", e.g. "1.2-x64" gives ["1.2", "x64"]; null gives no parts.
	/// </summary>
	public static string[] SplitDash(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split('-', Options) ?? [];
}
