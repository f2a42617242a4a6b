/*
 * Legacy-database array of MatterParticipatingContact records, adding no own members.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class MatterParticipatingContactCache
    : LegacyDatabaseArray<LegacyDatabase, MatterParticipatingContact>
{
}
