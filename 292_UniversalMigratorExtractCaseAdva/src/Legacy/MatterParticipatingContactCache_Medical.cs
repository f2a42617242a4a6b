/*
 * Names a legacy database dictionary of medical participating contacts keyed by long.
 */
namespace UniversalMigrator.Extract.CaseAdvantage.Legacy;

internal class MatterParticipatingContactCache_Medical : LegacyDatabaseDictionary<LegacyDatabase, long, MatterParticipatingContact_Medical>
{
}
