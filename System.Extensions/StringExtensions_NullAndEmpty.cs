using System.Diagnostics.CodeAnalysis;

namespace System;

/// <summary>
/// Null, empty and blank tests on strings. Blank means null, empty or only white space.
/// </summary>
public static partial class StringExtensions_NullAndEmpty
{
	public static bool IsBlank([NotNullWhen(false)] this string? This) => string.IsNullOrWhiteSpace(This);

	public static bool IsNotBlank([NotNullWhen(true)] this string? This) => !string.IsNullOrWhiteSpace(This);

	public static bool IsNotNullOrEmpty([NotNullWhen(true)] this string? This) => !string.IsNullOrEmpty(This);

	public static bool IsNullOrEmpty([NotNullWhen(false)] this string? This) => string.IsNullOrEmpty(This);

	/// <summary>
	/// A null string becomes "".
	/// </summary>
	public static string EmptyIfNull(this string? This) => This ?? "";

	/// <summary>
	/// Keeps the strings that are not blank, in order; a null sequence gives none.
	/// </summary>
	public static IEnumerable<string> WhereIsNotBlank(this IEnumerable<string?>? This)
	{
		foreach (var Item in This ?? [])
		{
			if (Item.IsNotBlank())
			{
				yield return Item;
			}
		}
	}
}
