namespace UniversalMigrator.Extract.AbacusAccounting.Legacy;

/// <summary>
/// The text reads of the Abacus Accounting records, under the switch names that they use.
/// </summary>
internal static class ParserContextExtensions
{
	/// <summary>
	/// The column's text, as the base reader gives it: <paramref name="Trim"/> strips the white space
	/// around it; with <paramref name="isRequired"/> a null value fails the row.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool isRequired = false) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: Trim, throwOnNull: isRequired);

	/// <summary>
	/// The column's text, set up for comparison against other texts.
	/// </summary>
	public static RegionalizedString TryParseText(this DataReaderParserContext This, string FieldName, bool Trim = false) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim).AsText();
}
