/*
 * Reads the common audit columns (id, creator and updater, the two timestamps, the active flag and
 * notes) by column position instead of by name. Each method hands the ordinal straight to the
 * matching TryParse call of the context. The timestamps and flag come back as non-nullable values,
 * while the text columns may be null.
 */
namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	/// <summary>
	/// The audit column readers of <see cref="__DataReaderExtensions"/> for the tables that are read
	/// by position.
	/// </summary>
	static class __DataReaderExtensions_Ordinal
	{
		static public string? Id(this DataReaderParserContext This, int Ordinal) => This.TryParseString(Ordinal);

		static public string? Created_By(this DataReaderParserContext This, int Ordinal) => This.TryParseString(Ordinal);

		static public string? Updated_By(this DataReaderParserContext This, int Ordinal) => This.TryParseString(Ordinal);

		static public DateTime Created_At(this DataReaderParserContext This, int Ordinal) => This.TryParseDateTime(Ordinal);

		static public DateTime Updated_At(this DataReaderParserContext This, int Ordinal) => This.TryParseDateTime(Ordinal);

		static public bool IsActive(this DataReaderParserContext This, int Ordinal) => This.TryParseBool(Ordinal);

		static public string? Notes(this DataReaderParserContext This, int Ordinal) => This.TryParseString(Ordinal);
	}
}
