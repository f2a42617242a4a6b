/*
 * Dictionary of legacy Username records keyed by a single string.
 */
using d = UniversalMigrator.Extract.TorviLia.Legacy;

namespace UniversalMigrator.Extract.TorviLia.Agents;

internal class UsernameCache : LegacyDatabaseDictionary<LegacyDatabase, string, d::Username>;
