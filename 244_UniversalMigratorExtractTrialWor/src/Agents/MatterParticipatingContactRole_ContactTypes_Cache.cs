namespace UniversalMigrator.Extract.TrialWorks.Agents;
/// <summary>
/// Dictionary of legacy MatterParticipatingContactRole_ContactTypes records keyed by long, from
/// LegacyDatabase.
/// </summary>
internal class MatterParticipatingContactRole_ContactTypes_Cache : System.Threading.Tasks.LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.MatterParticipatingContactRole_ContactTypes>
{
}
