/*
 * Names a dictionary of ActivityTagActivitySet values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagActivityCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTagActivitySet>;
