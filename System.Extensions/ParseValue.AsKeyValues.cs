using System.Text.RegularExpressions;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads key/value pairs from the text: each match of Regex gives one, from its "Key" and "Value"
	/// groups, e.g. "Acme (acme01)" with "(?&lt;Key&gt;.*)\((?&lt;Value&gt;.*)\)" gives Acme = acme01.
	/// </summary>
	public static KeyValuesParserContext AsKeyValues(this ParseValue This, Regex Regex) => new(This, Regex);
}

/// <summary>
/// A text paired with the expression whose "Key" and "Value" groups give its pairs.
/// </summary>
public readonly record struct KeyValuesParserContext(ParseValue Input, Regex Regex)
{
	/// <summary>
	/// The pairs in the order found, key and value trimmed; none for a null text.
	/// </summary>
	public ImmutableList<KeyValuePair<string, string>> GetValue() =>
		[.. Input.AsRegexMatches(Regex).Select(x => KeyValuePair.Create(x.Groups["Key"].Value.Trim(), x.Groups["Value"].Value.Trim()))];
}
