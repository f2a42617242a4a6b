/*
 * Names a legacy database dictionary of standard participating contacts keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterParticipatingContactCache_Standard : LegacyDatabaseDictionary<LegacyDatabase, long, MatterParticipatingContact_Standard>
{
}
