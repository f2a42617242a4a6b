/*
 * A LegacyDatabaseDictionary of TimeEntry records with long keys, adding no members.
 */
using UniversalMigrator.Extract.ValmeRa.Legacy;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class TimeEntryCache : LegacyDatabaseDictionary<LegacyDatabase, long, TimeEntry>
{
}
