/*
 * Dictionary of legacy User records keyed by a single string.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class EmailCache : LegacyDatabaseDictionary<LegacyDatabase, string, d::User>;
