using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.SolvaLio.Legacy;

/// <summary>
/// Shared column helpers for the legacy tables; both record parsers call Created_At without a
/// column name, so they depend on each table holding its creation timestamp in dtStamp.
/// </summary>
internal static class __DataReaderExtensions
{
	/// <summary>Attempts to parse a DateTime value for this record.</summary>
	/// <param name="This"><see cref="DataReaderParserContext" /> instance.</param>
	/// <param name="Column">Column name containing the date.</param>
	/// <returns><see cref="DateTime"/> instance.</returns>
	public static DateTime Created_At(this DataReaderParserContext This, string Column = "dtStamp") => This.TryParseDateTime(Column);

	/// <summary>Attempts to parse a long value that is the system identifier for this record.</summary>
	/// <param name="This"><see cref="DataReaderParserContext" /> instance.</param>
	/// <param name="Column">Column name containing the identifier.</param>
	/// <returns><see cref="long"/> instance.</returns>
	public static long SysId(this DataReaderParserContext This, string Column = "SysId") => This.TryParseLong(Column);
}
