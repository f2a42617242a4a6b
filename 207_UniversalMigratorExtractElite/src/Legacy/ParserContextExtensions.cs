using System.Globalization;
using System.Text;

namespace UniversalMigrator.Extract.Elite.Legacy;

/// <summary>
/// The reads of the Elite records, under the switch names and column forms that they use.
/// </summary>
internal static class ParserContextExtensions
{
	/// <summary>
	/// The column's text, as the base reader gives it: <paramref name="Trim"/> strips the white space
	/// around it; with <paramref name="EmptyIsNull"/> a blank text gives null. The column is found
	/// ignoring case, as every read finds it, whatever <paramref name="ignoreCase"/> says.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, string FieldName, bool Trim = false, bool EmptyIsNull = false, bool ignoreCase = false) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName, Trim: Trim, DiscardEmpty: EmptyIsNull);

	/// <summary>
	/// The text of the column at <paramref name="Ordinal"/>; with <paramref name="default"/> a null
	/// value gives empty text.
	/// </summary>
	public static string? TryParseString(this DataReaderParserContext This, int Ordinal, bool @default) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, Ordinal) is { } Text ? Text : @default ? string.Empty : null;

	/// <summary>
	/// The column's text, set up for comparison against other texts.
	/// </summary>
	public static RegionalizedString TryParseText(this DataReaderParserContext This, string FieldName) =>
		IDataReaderParserContextExtensionsSafe.TryParseString(This, FieldName).AsText();

	/// <summary>
	/// The expense kind in the column at <paramref name="Ordinal"/>, as the named read gives it.
	/// </summary>
	public static ExpenseActivityType TryParseExpenseActivityType(this DataReaderParserContext This, int Ordinal) =>
		This.TryParseExpenseActivityType(This.ColumnPositions[Ordinal]);

	/// <summary>
	/// The column's date and time, read from text written in <paramref name="Format"/>; a value that
	/// is not such a text is read as the base reader reads it.
	/// </summary>
	public static DateTime TryParseDateTime(this DataReaderParserContext This, ReadOnlySpan<byte> FieldName, string Format)
	{
		var Name = Encoding.UTF8.GetString(FieldName);

		return DateTime.TryParseExact(IDataReaderParserContextExtensionsSafe.TryParseString(This, Name), Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var Value)
			? Value
			: This.TryParseDateTime(Name);
	}
}
