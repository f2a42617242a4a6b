namespace System;

public static partial class StringExtensions
{
	/// <summary>
	/// The text, with null as empty text: a text that is null or empty comes out empty, so it can
	/// stand in an id or a key.
	/// </summary>
	public static string NullOrEmpty(this string? This) => This ?? "";
}
