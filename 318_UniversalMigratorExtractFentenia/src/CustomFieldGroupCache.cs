/*
 * Legacy custom field groups from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

internal class CustomFieldGroupCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldGroup>
{ }
