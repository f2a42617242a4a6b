using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// A value of any kind handed to the As… parsers as its text (invariant culture); null and
	/// DBNull give no text, e.g. a reader's cell: Reader[I].Parse().AsString().GetValue().
	/// </summary>
	public static ParseValue Parse(this object? This) => new(This is null or DBNull ? null : This as string ?? Convert.ToString(This, CultureInfo.InvariantCulture));

	/// <summary>
	/// Reads the text as it stands.
	/// </summary>
	public static StringParserContext AsString(this ParseValue This) => new(This);
}

/// <summary>
/// A text to be read as text.
/// </summary>
public readonly record struct StringParserContext(ParseValue Input)
{
	/// <summary>
	/// The text, or Default when there is none.
	/// </summary>
	public string? GetValue(string? Default = default) => Input.Value ?? Default;
}
