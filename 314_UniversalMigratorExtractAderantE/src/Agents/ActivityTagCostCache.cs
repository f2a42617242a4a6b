/*
 * Names a dictionary of ActivityTagCost values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class ActivityTagCostCache : LegacyDatabaseDictionary<LegacyDatabase, long, ActivityTagCost>;
