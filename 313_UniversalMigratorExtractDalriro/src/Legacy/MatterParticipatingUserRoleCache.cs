/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed MatterParticipatingUserRole values,
 * adding no members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class MatterParticipatingUserRoleCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterParticipatingUserRole>
{
}
