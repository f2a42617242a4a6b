/*
 * Named store of legacy User entries; UserAgent enumerates it as its input stream.
 */
using UniversalMigrator.Extract.FilePro.Legacy;

namespace UniversalMigrator.Extract.FilePro.Agents;

internal class UserCache : LegacyDatabaseDictionary<LegacyDatabase, string, User>
{
}
