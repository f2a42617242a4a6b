using System.Collections;
using System.Text.RegularExpressions;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// The texts captured by the group named "Value" in each match of <paramref name="Regex"/>.
	/// </summary>
	public static RegexValuesParserContext AsValues(this ParseValue This, Regex Regex) => new(This, Regex);
}

/// <summary>
/// A text paired with the expression to match in it; enumerating it gives the "Value" group of each
/// match where that group took part, none for a null text.
/// </summary>
public readonly record struct RegexValuesParserContext(ParseValue Input, Regex Regex) : IEnumerable<string>
{
	public const string GroupName = "Value";

	/// <summary>
	/// The captured values, or Default when the text is null.
	/// </summary>
	public IReadOnlyList<string>? TryGetValue(IReadOnlyList<string>? Default = default)
		=> Input.Value is { } Text
			? Regex.Matches(Text).Select(x => x.Groups[GroupName]).Where(x => x.Success).Select(x => x.Value).ToList()
			: Default;

	/// <summary>
	/// The captured values; none when the text is null.
	/// </summary>
	public IReadOnlyList<string> GetValue() => TryGetValue() ?? [];

	public IEnumerator<string> GetEnumerator() => GetValue().GetEnumerator();

	IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
