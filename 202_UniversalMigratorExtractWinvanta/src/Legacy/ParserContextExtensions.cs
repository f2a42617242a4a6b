namespace UniversalMigrator.Extract.Winvantage.Legacy;

/// <summary>
/// The text reads of the Winvantage records, under the switch names that they use.
/// </summary>
internal static class ParserContextExtensions
{
	/// <summary>
	/// The column's text, as the base reader gives it: <paramref name="TrimValue"/> strips the white
	/// space around it; with <paramref name="throw_on_failure"/> a null value fails the row; with
	/// <paramref name="Quote"/> a text wrapped in double quotes is read without them.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool TrimValue = false, bool throw_on_failure = false, bool Quote = false)
	{
		var Text = IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: TrimValue, throwOnNull: throw_on_failure);

		return Quote && Text is ['"', .., '"'] ? Text[1..^1] : Text;
	}
}
