/*
 * Extension methods on DataReaderParserContext that give common legacy column names as default
 * arguments. Each one is a single typed read such as TryParseString, TryParseBool or
 * TryParseDateTime. A caller can pass a different column name to override the default. The three
 * timestamp readers also pass the parsed date through OldIsNull before returning it.
 */
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

internal static class DataReaderParserContextExtensions
{
	/// <summary>
	/// Created_At, Updated_At and Deleted_At differ only in their default column.
	/// </summary>
	public static DateTime? Created_At(this DataReaderParserContext This, string Column = "timecreated") =>

		This.TryParseDateTime(Column)
		.OldIsNull();

	public static DateTime? Updated_At(this DataReaderParserContext This, string Column = "timemodified") =>

		This.TryParseDateTime(Column)
		.OldIsNull();

	public static DateTime? Deleted_At(this DataReaderParserContext This, string Column = "timedeleted") =>

		This.TryParseDateTime(Column)
		.OldIsNull();

	/// <summary>
	/// Returns the raw "editsequence" text unchanged as a string.
	/// </summary>
	public static string? DisplayOrder(this DataReaderParserContext This, string Column = "editsequence") =>

		This.TryParseString(Column);

	public static bool IsActive(this DataReaderParserContext This, string Column = "isactive") =>

		This.TryParseBool(Column);

	public static string? ReferenceCode(this DataReaderParserContext This, string Column = "refnumber") =>

		This.TryParseString(Column);

	public static string? Note(this DataReaderParserContext This, string Column = "memo") =>

		This.TryParseString(Column);

	public static string? Name(this DataReaderParserContext This, string Column = "name") =>

		This.TryParseString(Column);

	/// <summary>
	/// Record parsers use this to fill Id from "listid" unless they pass another column.
	/// </summary>
	public static string? Id(this DataReaderParserContext This, string Column = "listid") =>

		This.TryParseString(Column);
}
