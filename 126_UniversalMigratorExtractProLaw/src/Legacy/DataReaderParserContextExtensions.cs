namespace UniversalMigrator.Extract.ProLaw.Legacy;

internal static class DataReaderParserContextExtensions
{
	/// <summary>
	/// Reads a text column; with Safe a null or missing value reads as empty text.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Safe)
		=> This.TryParseString(FieldName) ?? (Safe ? string.Empty : null);
}
