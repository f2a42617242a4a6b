namespace System;

public static partial class StringExtensions_Split
{
	/// <summary>
	/// Splits at every ",", e.g. "a,b" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitComma(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split(',', Options) ?? [];

	/// <summary>
	/// Splits at every " ", e.g. "TX 78701" gives ["TX", "78701"]; null gives no parts.
	/// </summary>
	public static string[] SplitSpace(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split(' ', Options) ?? [];

	/// <summary>
	/// Splits at every "_", e.g. "Final_Id" gives ["Final", "Id"]; null gives no parts.
	/// </summary>
	public static string[] SplitUnderscore(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split('_', Options) ?? [];

	/// <summary>
	/// Splits at every ";", e.g. "a;b" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitSemicolon(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split(';', Options) ?? [];

	/// <summary>
	/// Splits at every tab, e.g. "a\tb" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitTab(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split('\t', Options) ?? [];

	/// <summary>
	/// Splits at every "|", e.g. "a|b" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitPipe(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split('|', Options) ?? [];

	/// <summary>
	/// Splits at every ":", e.g. "a:b" gives ["a", "b"]; null gives no parts.
	/// </summary>
	public static string[] SplitColon(this string? This, StringSplitOptions Options = StringSplitOptions.None) => This?.Split(':', Options) ?? [];
}
