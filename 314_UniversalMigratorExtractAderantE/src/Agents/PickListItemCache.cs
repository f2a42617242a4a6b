/*
 * Names a dictionary of PickListItem1 values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PickListItemCache : LegacyDatabaseDictionary<LegacyDatabase, long, PickListItem1>;
