using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// Legacy table rows loaded from the legacy database, keyed by long.
/// </summary>
internal class TableCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, Table>
{ }
