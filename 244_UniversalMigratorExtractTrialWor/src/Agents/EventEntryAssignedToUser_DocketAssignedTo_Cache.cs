/*
 * Dictionary of legacy EventEntryAssignedToUser_DocketAssignedTo records keyed by long, from
 * LegacyDatabase.
 */
namespace UniversalMigrator.Extract.TrialWorks.Agents;
internal class EventEntryAssignedToUser_DocketAssignedTo_Cache : System.Threading.Tasks.LegacyDatabaseDictionary<LegacyDatabase, long, Legacy.EventEntryAssignedToUser_DocketAssignedTo>
{
}
