namespace System.Data;

/// <summary>
/// Text reading for callers that name their switch TrimRequired.
/// </summary>
public static class DataReaderParserContextExtensions_TrimRequired
{
	/// <summary>
	/// The value as text, for callers that name the switch <paramref name="TrimRequired"/>: with it
	/// the text is trimmed and a null value gives empty text. It yields to the other overloads
	/// wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? TrimRequired)
		=> This.TryParseString(FieldName, Trim: TrimRequired == true, coalesce: TrimRequired == true);
}
