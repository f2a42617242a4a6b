namespace UniversalMigrator.Extract.TrialWorks.Agents;
/// <summary>
/// Lookup of MatterStage_CaseStatusTypes records grouped by a string key, from LegacyDatabase.
/// </summary>
internal class MatterStage_CaseStatusTypes_Cache : System.Threading.Tasks.LegacyDatabaseLookup<LegacyDatabase, string, Legacy.MatterStage_CaseStatusTypes>
{
}
