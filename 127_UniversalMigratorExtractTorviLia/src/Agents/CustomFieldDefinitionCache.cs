/*
 * Dictionary of legacy custom field definitions keyed by a single string.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class CustomFieldDefinitionCache : LegacyDatabaseDictionary<LegacyDatabase, string, d::CustomFieldDefinition>;
