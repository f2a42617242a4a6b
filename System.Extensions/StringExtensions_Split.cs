namespace System;

public static partial class StringExtensions_Split
{
	private static string[] NewLines { get; } = ["\r\n", "\n", "\r"];

	/// <summary>
	/// Splits at every line break ("\r\n", "\n" or "\r"); null gives no lines.
	/// </summary>
	public static string[] SplitLine(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split(NewLines, Options) ?? [];
}
