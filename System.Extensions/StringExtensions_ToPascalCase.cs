namespace System;

public static class StringExtensions_ToPascalCase
{
	/// <summary>
	/// The words of the text, split at blanks, underscores and hyphens, each with its first letter
	/// in upper case, joined; e.g. "work phone" gives "WorkPhone".
	/// </summary>
	public static string ToPascalCase(this string? This)
		=> string.Concat((This ?? string.Empty)
			.Split([' ', '\t', '_', '-'], StringSplitOptions.RemoveEmptyEntries)
			.Select(x => char.ToUpperInvariant(x[0]) + x[1..]));
}
