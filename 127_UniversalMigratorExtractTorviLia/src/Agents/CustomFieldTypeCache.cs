/*
 * Dictionary of legacy custom field types keyed by a single string.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class CustomFieldTypeCache : LegacyDatabaseDictionary<LegacyDatabase,
      string,d::CustomFieldType>;
