using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// Legacy user rows loaded from the legacy database, keyed by long.
/// </summary>
internal class UserCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, User>
{ }
