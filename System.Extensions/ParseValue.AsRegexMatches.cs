using System.Collections;
using System.Text.RegularExpressions;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// The matches of <paramref name="Regex"/> in the text.
	/// </summary>
	public static RegexMatchesParserContext AsRegexMatches(this ParseValue This, Regex Regex) => new(This, Regex);
}

/// <summary>
/// A text paired with the expression to match in it; enumerating it gives the matches, none for a null text.
/// </summary>
public readonly record struct RegexMatchesParserContext(ParseValue Input, Regex Regex) : IEnumerable<Match>
{
	/// <summary>
	/// The matches, or Default when the text is null.
	/// </summary>
	public IReadOnlyList<Match>? TryGetValue(IReadOnlyList<Match>? Default = default) => Input.Value is { } Text ? Regex.Matches(Text) : Default;

	/// <summary>
	/// The matches; none when the text is null.
	/// </summary>
	public IReadOnlyList<Match> GetValue() => TryGetValue() ?? [];

	public IEnumerator<Match> GetEnumerator() => GetValue().GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
