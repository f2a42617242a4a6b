using UniversalMigrator.Storage.Legacy;

/// <summary>
/// The reader that the bank account, chart of account and contact rows take their text columns
/// with, beside the shared readers.
/// </summary>
internal static class __DataReaderParserContextExtensions
{
	/// <summary>
	/// The column as text; with <paramref name="mustNotBeNull"/> a null value gives empty text.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool mustNotBeNull) =>
		This.TryParseString(FieldName, coalesce: mustNotBeNull);
}
