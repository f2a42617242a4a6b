using System.Text.RegularExpressions;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a regular expression pattern, with the given options.
	/// </summary>
	public static RegexParserContext AsRegex(this ParseValue This, RegexOptions Options = RegexOptions.None) => new(This, Options);
}

/// <summary>
/// A text to read as a regular expression pattern.
/// </summary>
public readonly record struct RegexParserContext(ParseValue Input, RegexOptions Options = RegexOptions.None)
{
	/// <summary>
	/// The expression, or Default when the text is null or not a valid pattern.
	/// </summary>
	public Regex? TryGetValue(Regex? Default = default)
	{
		if (Input.Value is { } Pattern)
		{
			try
			{
				return new Regex(Pattern, Options);
			}
			catch (ArgumentException)
			{
			}
		}

		return Default;
	}

	/// <summary>
	/// The expression; null when the text is null or not a valid pattern.
	/// </summary>
	public Regex? GetValue() => TryGetValue();
}
