/*
 * Legacy custom field group parent table rows from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

internal class CustomFieldGroupParentTableCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldGroupParentTable>
{ }
