namespace UniversalMigrator.Extract.TrialWorks.Agents;
/// <summary>
/// Dictionary of legacy User_UserTable logins keyed by string, from LegacyDatabase.
/// </summary>
internal class User_UserTable_Cache : System.Threading.Tasks.LegacyDatabaseDictionary<LegacyDatabase, string, Legacy.User_UserTable>
{
}
