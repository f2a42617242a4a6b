/*
 * Specializes LegacyDatabaseDictionary for MatterParticipatingUser_Type values under string keys,
 * adding no members.
 */
using UniversalMigrator.Extract.ValmeTia.Legacy;

namespace UniversalMigrator.Extract.ValmeTia.Caching;

internal class MatterParticipatingUser_TypeCache : LegacyDatabaseDictionary<LegacyDatabase, string, MatterParticipatingUser_Type>
{
}
