namespace System;

public static class StringExtensions_NullIfBlank
{
	/// <summary>
	/// A blank string (null, empty or only white space) becomes null; any other is kept.
	/// </summary>
	public static string? NullIfBlank(this string? This) => string.IsNullOrWhiteSpace(This) ? null : This;
}
