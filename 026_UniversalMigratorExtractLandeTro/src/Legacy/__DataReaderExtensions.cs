/*
 * Adds an EntryId helper that parses a column as long.
 */
namespace UniversalMigrator.Extract.LandeTro.Legacy;


internal static class __DataReaderExtensions
{
	public static long EntryId(this DataReaderParserContext This, string Column = "EntryId") =>
		This.TryParseLong(Column);
}
