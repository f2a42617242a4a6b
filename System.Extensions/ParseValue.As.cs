using System.Globalization;

namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as a T that parses itself, e.g. "10.0.0.1".Parse().As&lt;IPAddress&gt;().
	/// </summary>
	public static ParsableParserContext<T> As<T>(this ParseValue This) where T : IParsable<T> => new(This);
}

/// <summary>
/// A text to be read by the parser of T (invariant culture).
/// </summary>
public readonly record struct ParsableParserContext<T>(ParseValue Input) where T : IParsable<T>
{
	/// <summary>
	/// The parsed value, or Default when the text does not parse.
	/// </summary>
	public T? TryGetValue(T? Default = default) => T.TryParse(Input.Value, CultureInfo.InvariantCulture, out var Result) ? Result : Default;
}
