/*
 * Legacy custom field definitions from the legacy database, keyed by long.
 */
using UniversalMigrator.Extract.Fentenia.Legacy;

namespace UniversalMigrator.Extract.Fentenia;

internal class CustomFieldDefinitionCache
    : LegacyDatabaseDictionary<LegacyDatabase, long, CustomFieldDefinition>
{ }
