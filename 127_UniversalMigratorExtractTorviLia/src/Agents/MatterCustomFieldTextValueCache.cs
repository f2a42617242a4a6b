/*
 * Dictionary of legacy matter custom field text values, keyed by StringCode, ValueKey and
 * CLIENT_key together.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class MatterCustomFieldTextValueCache : LegacyDatabaseDictionary<LegacyDatabase,
 (string StringCode, long? ValueKey, long? CLIENT_key),d::MatterCustomFieldTextValue>;
