namespace UniversalMigrator.Extract.CasePeerDb.Legacy;

/// <summary>
/// Readers of the columns that most CasePeer tables share; each reads the shared column unless the
/// caller names another.
/// </summary>
internal static class __DataReaderParserContextExtensions
{
	public static long Id(this DataReaderParserContext This, string Column = Legacy.Column.Id)
		=> This.TryParseLong(Column);

	public static long MatterId(this DataReaderParserContext This, string Column = Legacy.Column.MatterId)
		=> This.TryParseLong(Column);

	public static long ContactId(this DataReaderParserContext This, string Column = Legacy.Column.ContactId)
		=> This.TryParseLong(Column);

	/// <summary>
	/// The trimmed text of the column; blank text reads as null.
	/// </summary>
	public static string Description(this DataReaderParserContext This, string Column = Legacy.Column.Description)
		=> This.TryParseString(Column, true)!;

	public static DateTime Created_At(this DataReaderParserContext This, string Column = Legacy.Column.Created_At)
		=> This.TryParseDateTime(Column);

	public static DateTime Updated_At(this DataReaderParserContext This, string Column = Legacy.Column.Updated_At)
		=> This.TryParseDateTime(Column);
}
