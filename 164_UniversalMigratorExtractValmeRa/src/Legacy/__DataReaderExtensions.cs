/*
 * Extends DataReaderParserContext with the column readers used by the record parsers. It supplies
 * default column names for the id, active flag and entry and modify dates. It cleans up sentinels,
 * turning the text "null" and placeholder phone numbers into null, and its date readers hand a
 * 1970 default to OldIsNull. Each overload that takes a list of names picks the first one present
 * in the row through FirstColumn, then calls the single-name overload.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Legacy;


internal static class __DataReaderExtensions
{
	public static DateOnly? DefaultDate { get; } = DateOnly.Parse("01/01/1970");
	public static DateTime? DefaultDateTime { get; } = DateTime.Parse("01/01/1970");

	/// <summary>
	/// Built with a case-insensitive comparer, but TryParsePhoneNumber matches with its own
	/// OrdinalIgnoreCase comparer, so "EXT" counts as well.
	/// </summary>
	private static System.Collections.Immutable.ImmutableHashSet<string> DefaultPhoneNumberStrings { get; } = System.Collections.Immutable.ImmutableHashSet.ToImmutableHashSet
	(
		[
			"000-000-0000",
			"1234567890",
			"ext"
		],
		StringComparer.InvariantCultureIgnoreCase
	);

	private static string NullId { get; } = "null";

	/// <summary>
	/// The first of the names that the row holds as a column, for a column named differently in
	/// other versions of the database; the first name where the row holds none.
	/// </summary>
	private static string FirstColumn(DataReaderParserContext This, IEnumerable<string> Columns)
	{
		// Buffered so Columns is enumerated once, though it is searched and may be read again; an
		// empty list makes First throw.
		var Names = Columns.ToList();
		return Names.FirstOrDefault(This.ColumnNames.Contains) ?? Names.First();
	}

	extension(DataReaderParserContext This)
	{
		// Example: Id(["recordid", "user_id"]) on a row with only user_id reads user_id; on a row
		// with neither, recordid is the column tried.
		public long Id(IEnumerable<string> Columns) => This.Id(FirstColumn(This, Columns));
		public long TryParseLong(IEnumerable<string> Columns) => This.TryParseLong(FirstColumn(This, Columns));
		public string? TryParseString(IEnumerable<string> Columns) => This.TryParseString(FirstColumn(This, Columns));
		public decimal TryParseDecimal(IEnumerable<string> Columns) => This.TryParseDecimal(FirstColumn(This, Columns));
		public bool TryParseBool(IEnumerable<string> Columns) => This.TryParseBool(FirstColumn(This, Columns));
		public TimeSpan TryParseTimeSpan(IEnumerable<string> Columns, TimeSpanFormat TimeSpanFormat) => This.TryParseTimeSpan(FirstColumn(This, Columns), TimeSpanFormat);
		public string TyrParseId(IEnumerable<string> Columns) => This.TyrParseId(FirstColumn(This, Columns));
		public bool IsActive(IEnumerable<string> Columns) => This.IsActive(FirstColumn(This, Columns));
		public string ReferenceCode(IEnumerable<string> Columns) => This.ReferenceCode(FirstColumn(This, Columns));
		public DateOnly? ESIParseDate(IEnumerable<string> Columns) => This.ESIParseDate(FirstColumn(This, Columns));
		public DateOnly? Created_At(IEnumerable<string> Columns) => This.Created_At(FirstColumn(This, Columns));
		public DateOnly? Updated_At(IEnumerable<string> Columns) => This.Updated_At(FirstColumn(This, Columns));
		// With NullWhiteSpace, a blank text reads as null.
		public string? TryParseString(string ColumnName, bool NullWhiteSpace) => This.TryParseString(ColumnName) is { } Text && (!NullWhiteSpace || Text.IsNotBlank()) ? Text : null;

		// Text equal to "null" becomes null; any other text, and null itself, is returned as read.
		public string TyrParseId(string ColumnName)
		{
			var Value = This.TryParseString(ColumnName);
			if (Value.AsText().Equals(NullId)) Value = null;
			return Value;
		}

		public bool IsActive(string ColumnName = "isactive") => This.TryParseBool(ColumnName);

		public long Id(string Column = "recordid") => This.TryParseLong(Column);
		public DateOnly? Created_At(string Column = "entrydate") => This.ESIParseDate(Column);
		public DateOnly? Updated_At(string Column = "modate") => This.ESIParseDate(Column);
		// Both ESIParse methods pass the 1970 default to OldIsNull; Created_At and Updated_At use
		// this one with entrydate and modate.
		public DateOnly? ESIParseDate(string Column) => This.TryParseDateOnly(Column).OldIsNull(DefaultDate);

		public DateTime? ESIParseDateTime(string Column) => This.TryParseDateTime(Column).OldIsNull(DefaultDateTime);
		public DateTime? ESIParseDateTime(string DateColumn, string TimeColumn) => This.TryParseDateTime(DateColumn, TimeColumn).OldIsNull(DefaultDateTime);

		public string ReferenceCode(string Column = "id") => This.TyrParseId(Column);

		public string? TryParsePhoneNumber(string ColumnName)
		{
			var Value = This.TryParseString(ColumnName);
			// A null value matches none of the placeholders and is returned unchanged.
			if (DefaultPhoneNumberStrings.Contains(Value, StringComparer.OrdinalIgnoreCase)) Value = null;
			return Value;
		}
	}
}
