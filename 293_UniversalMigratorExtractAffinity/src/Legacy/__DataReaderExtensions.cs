/*
 * Shared column readers for the legacy row parsers; each takes a default column name that a caller
 * can override.
 */
using System;
using UniversalMigrator.Data;
using UniversalMigrator.Extensions;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy;

internal static class __DataReaderExtensions
{
	/// <summary>
	/// ModBy and Created_By read text with TryParseString, while Mod_Date and Created_Date use
	/// ParseDateTime followed by OldIsNull.
	/// </summary>
	public static string? ModBy(this DataReaderParserContext This, string Column = "modby")
		=> This.TryParseString(Column);

	public static DateTime? Mod_Date(this DataReaderParserContext This, string Column = "mod_date")
		=> This.ParseDateTime(Column).OldIsNull();

	public static string? Created_By(this DataReaderParserContext This, string Column = "created_by")
		=> This.TryParseString(Column);

	public static DateTime? Created_Date(this DataReaderParserContext This, string Column = "created_date")
		=> This.ParseDateTime(Column).OldIsNull();

	/// <summary>
	/// Inactive and Active both return the ParseBoolYN result of their column unchanged; they
	/// differ only in the default column name.
	/// </summary>
	public static Boolean Inactive(this DataReaderParserContext This, string Column = "inactive")
		=> This.ParseBoolYN(Column);

	public static Boolean Active(this DataReaderParserContext This, string Column = "active")
		=> This.ParseBoolYN(Column);

	/// <summary>
	/// The caption and the flag come from two separate columns, and
	/// ContactTypeOptionVisibilities.Parse maps the flag text.
	/// </summary>
	public static ContactTypeOptionsEntry ParseContactTypeOptionsEntry(this DataReaderParserContext This, ContactColumn ColumnName, string CaptionColumn, string FlagColumn) =>
		new ContactTypeOptionsEntry
		{
			Column = ColumnName,
			Subject = This.TryParseString(CaptionColumn),
			Visibility = ContactTypeOptionVisibilities.Parse(This.TryParseString(FlagColumn)),
		};
}
