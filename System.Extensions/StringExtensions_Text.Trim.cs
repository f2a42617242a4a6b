using System.Text.RegularExpressions;

namespace System;

public static partial class StringExtensions_Text
{
	private static readonly Regex Spaces = new(" {2,}");

	/// <summary>
	/// The string without leading and trailing white space; null gives "".
	/// </summary>
	public static string TrimSafe(this string? This) => This?.Trim() ?? "";

	/// <summary>
	/// Each string trimmed (see <see cref="TrimSafe(string?)"/>).
	/// </summary>
	public static IEnumerable<string> Trim(this IEnumerable<string?> This) => This.Select(x => x.TrimSafe());

	/// <summary>
	/// Runs of spaces become one space, e.g. "a   b" gives "a b"; null gives "".
	/// </summary>
	public static string WithoutDuplicateSpaces(this string? This) => Spaces.Replace(This ?? "", " ");

	/// <summary>
	/// The string with every white-space character removed, e.g. "Legacy Id" gives "LegacyId";
	/// null gives "".
	/// </summary>
	public static string WithoutWhitespace(this string? This) => string.Concat((This ?? "").Where(x => !char.IsWhiteSpace(x)));

	/// <summary>
	/// Cuts the string to at most MaxLength characters, the last of them "…" when cut; e.g.
	/// "abcdef" with 4 gives "abc…".
	/// </summary>
	public static string EllipsizeRight(this string? This, int MaxLength)
	{
		var Value = This ?? "";
		if (Value.Length <= MaxLength)
			return Value;
		if (MaxLength <= 0)
			return "";
		return Value[..(MaxLength - 1)] + "…";
	}
}
