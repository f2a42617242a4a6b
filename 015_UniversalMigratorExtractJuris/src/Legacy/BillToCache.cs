/*
 * Fixes LegacyDatabaseDictionary's type arguments to LegacyDatabase, long keys and BillTo values.
 */
namespace UniversalMigrator.Extract.Juris.Legacy
{
    internal class BillToCache : LegacyDatabaseDictionary<LegacyDatabase, long, BillTo>
    {
    }
}
