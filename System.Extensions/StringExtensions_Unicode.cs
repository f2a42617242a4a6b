namespace System;

/// <summary>
/// Unicode characters that callers put between the parts of a text.
/// </summary>
public static partial class StringExtensions_Unicode
{
	/// <summary>
	/// The rightwards arrow, U+2192.
	/// </summary>
	public const string Unicode_RightArrow = "\u2192";
}
