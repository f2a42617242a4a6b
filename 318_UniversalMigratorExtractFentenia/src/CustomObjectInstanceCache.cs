using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

/// <summary>
/// Legacy custom object instances from the legacy database, keyed by long.
/// </summary>
internal class CustomObjectInstanceCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomObjectInstance>
{ }
