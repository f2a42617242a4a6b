/*
 * Legacy-database dictionary of ParticipantRole records keyed by string ids, read by
 * MatterClientContactCache.
 */
namespace UniversalMigrator.Extract.Proclaim.Legacy;

internal class ParticipantRoleCache
    : LegacyDatabaseDictionary<LegacyDatabase, string, ParticipantRole>
{
}
