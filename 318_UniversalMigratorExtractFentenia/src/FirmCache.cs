using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// Legacy firm rows loaded from the legacy database, keyed by long.
/// </summary>
internal class FirmCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, Firm>
{ }
