/*
 * Names a dictionary of ActivityTagTaskSet values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagTaskCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTagTaskSet>;
