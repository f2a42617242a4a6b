/*
 * Gives LegacyDatabaseDictionary a named type for long-keyed MatterOpportunityStatus values,
 * adding no members.
 */
namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal class MatterOpportunityStatusCache : LegacyDatabaseDictionary<LegacyDatabase, long, MatterOpportunityStatus>
{
}
