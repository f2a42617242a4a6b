/*
 * Names a dictionary of Client values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ClientCache : LegacyDatabaseDictionary<LegacyDatabase, long, Client>;
