/*
 * Adds named readers to DataReaderParserContext for the audit columns the legacy tables share.
 * Each reader defaults to the raw legacy column name and hands off to the matching TryParse
 * method.
 */
namespace UniversalMigrator.Extract.FileMakerPro.Legacy
{
	static class __DataReaderExtensions
	{
		/// <summary>
		/// The record parsers pass their query alias, such as "Id", so these defaults apply only to
		/// queries that keep the raw names.
		/// </summary>
		static public string? Id(this DataReaderParserContext This, string Column = "__P") => This.TryParseString(Column);

		static public string? Type(this DataReaderParserContext This, string Column = "A_t_Type") => This.TryParseString(Column);

		static public string? Created_By(this DataReaderParserContext This, string Column = "R_t_CreateAcct_pm") => This.TryParseString(Column);

		static public string? Updated_By(this DataReaderParserContext This, string Column = "R_t_ModifyAcct_pm") => This.TryParseString(Column);

		/// <summary>
		/// Gives a non-nullable DateTime, while the id, account and notes readers give nullable
		/// strings.
		/// </summary>
		static public DateTime Created_At(this DataReaderParserContext This, string Column = "R_m_Create_pm") => This.TryParseDateTime(Column);

		static public DateTime Updated_At(this DataReaderParserContext This, string Column = "R_m_Modify_pm") => This.TryParseDateTime(Column);

		static public bool IsActive(this DataReaderParserContext This, string Column = "F_n_Active") => This.TryParseBool(Column);

		static public long Sequence(this DataReaderParserContext This, string Column = "A_n_Sequence") => This.TryParseLong(Column);

		static public string? Notes(this DataReaderParserContext This, string Column = "A_t_Notes") => This.TryParseString(Column);
	}
}
