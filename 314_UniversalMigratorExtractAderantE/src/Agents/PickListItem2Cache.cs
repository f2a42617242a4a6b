/*
 * Names a dictionary of PickListItem2 values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PickListItem2Cache : LegacyDatabaseDictionary<LegacyDatabase, long, PickListItem2>;
