namespace System;

public static partial class StringExtensions_Parse
{
	/// <summary>
	/// Reads the text as an absolute URI, e.g. "https://host/path" or "file:///folder/file".
	/// </summary>
	public static UriParserContext AsUri(this ParseValue This) => new(This);
}

/// <summary>
/// A text to be read as an absolute URI.
/// </summary>
public readonly record struct UriParserContext(ParseValue Input)
{
	public bool TryGetValue([Diagnostics.CodeAnalysis.NotNullWhen(true)] out Uri? Result) => Uri.TryCreate(Input.Value, UriKind.Absolute, out Result);

	/// <summary>
	/// The parsed URI, or Default when the text does not parse.
	/// </summary>
	public Uri? TryGetValue(Uri? Default = default) => TryGetValue(out Uri? Result) ? Result : Default;
}
