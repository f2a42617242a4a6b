namespace UniversalMigrator.Extract.Tabs3Billing.Legacy;

/// <summary>
/// The text reads of the Tabs3 Billing records, under the switch names that they use.
/// </summary>
internal static class ParserContextExtensions
{
	/// <summary>
	/// The column's text, as the base reader gives it: <paramref name="PerformTrim"/> strips the white
	/// space around it; with <paramref name="RequiredValue"/> a null value fails the row.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool PerformTrim = false, bool RequiredValue = false) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: PerformTrim, throwOnNull: RequiredValue);

	/// <summary>
	/// The column's text; a null value stays null where the column is <paramref name="Nullable"/>, and
	/// gives empty text where it is not.
	/// </summary>
	public static string? ParseString(this DataReaderParserContext This, string FieldName, bool Nullable) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, coalesce: !Nullable);
}
