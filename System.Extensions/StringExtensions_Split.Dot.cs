namespace System;

public static partial class StringExtensions_Split
{
	/// <summary>
	/// Splits at every ".", e.g. "a.b" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitDot(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split('.', Options) ?? [];
}
