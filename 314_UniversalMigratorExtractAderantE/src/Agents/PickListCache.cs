/*
 * Names a dictionary of PickList values under long keys over LegacyDatabase.
 */
using UniversalMigrator.Extract.AderantExpert.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Agents;

internal class PickListCache : LegacyDatabaseDictionary<LegacyDatabase, long, PickList>;
