namespace UniversalMigrator.Extract.ValmeTia.Legacy;

/// <summary>
/// The text reader that the records call with the switch <c>SafeName</c>: with it the value is a
/// name, read trimmed.
/// </summary>
internal static class DataReaderParserContextExtensions
{
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool SafeName)
		=> IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: SafeName);
}
