/*
 * Names a dictionary of Matter values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class MatterCache : LegacyDatabaseDictionary<LegacyDatabase, long, Matter>;
