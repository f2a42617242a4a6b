namespace System.Data;

/// <summary>
/// Text reading for callers that name their switch NormalizeWhitespace.
/// </summary>
public static class DataReaderParserContextExtensions_NormalizeWhitespace
{
	/// <summary>
	/// The value as text, for callers that name the switch <paramref name="NormalizeWhitespace"/>:
	/// with it the white space around the text is taken off and each run of white space inside it
	/// becomes one space. It yields to the other overloads wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? NormalizeWhitespace)
	{
		var Text = This.TryParseString(FieldName, Trim: NormalizeWhitespace == true);

		return NormalizeWhitespace == true && Text is not null ? string.Join(' ', Text.Split((char[]?)null, StringSplitOptions.RemoveEmptyEntries)) : Text;
	}
}

/// <summary>
/// Text reading for callers that name their switch Nullable.
/// </summary>
public static class DataReaderParserContextExtensions_Nullable
{
	/// <summary>
	/// The value as text, for callers that name the switch <paramref name="Nullable"/>: with it a
	/// null value gives null; set to false, a null value gives empty text. It yields to the other
	/// overloads wherever they fit.
	/// </summary>
	[System.Runtime.CompilerServices.OverloadResolutionPriority(-1)]
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool? Nullable)
		=> This.TryParseString(FieldName, Trim: false, coalesce: Nullable == false);
}
