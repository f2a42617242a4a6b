/*
 * Declares ActivityTagCache as a LegacyDatabaseArray over LegacyDatabase and ActivityTag, adding
 * no members.
 */
using UniversalMigrator.Extract.Elite.Legacy;

namespace UniversalMigrator.Extract.Elite.Agents;

class ActivityTagCache : LegacyDatabaseArray<LegacyDatabase, ActivityTag> { }
