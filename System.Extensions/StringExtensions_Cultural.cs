using System.Text.RegularExpressions;

namespace System;

public static partial class StringExtensions_Cultural
{
	private static readonly Regex WordStart = new(@"(?<=[a-z0-9])(?=[A-Z])|(?<=[A-Z])(?=[A-Z][a-z])");

	/// <summary>
	/// Splits a camel-case name into lower-case words after the first, e.g. "TrustAccountBalance"
	/// gives "Trust account balance".
	/// </summary>
	public static string SentenceCase(this string? This)
	{
		var Words = WordStart.Replace(This ?? "", " ").Split(' ', StringSplitOptions.RemoveEmptyEntries);
		for (int i = 0; i < Words.Length; i++)
		{
			Words[i] = i == 0
				? char.ToUpperInvariant(Words[i][0]) + Words[i][1..]
				: Words[i].ToLowerInvariant();
		}
		return string.Join(' ', Words);
	}

	/// <summary>
	/// Puts a space between the words of a camel-case name, e.g. "CustomSql" gives "Custom Sql";
	/// other text is kept.
	/// </summary>
	public static string DecamelCase(this string? This) => WordStart.Replace(This ?? "", " ");

	/// <summary>
	/// Lower-case words joined by "-", e.g. "CustomSql" or "Custom sql" gives "custom-sql".
	/// </summary>
	public static string KebabCase(this string? This)
		=> string.Join('-', WordStart.Replace(This ?? "", " ").Split([' ', '_', '-'], StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToLowerInvariant()));
}
