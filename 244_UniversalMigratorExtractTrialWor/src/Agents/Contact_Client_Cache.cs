/*
 * Dictionary of legacy Contact_Client records keyed by long, loaded from LegacyDatabase.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class Contact_Client_Cache : System.Threading.Tasks.LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.Contact_Client>
{
}
