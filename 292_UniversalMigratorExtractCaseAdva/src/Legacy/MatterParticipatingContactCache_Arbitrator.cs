/*
 * Names a legacy database dictionary of arbitrator participating contacts keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterParticipatingContactCache_Arbitrator : LegacyDatabaseDictionary<LegacyDatabase, long, MatterParticipatingContact_Arbitrator>
{

}
