/*
 * Binds TaskEntryJson items to the time entries path for reads and listing.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class TaskEntryEndpoint: JsonEndpoint<TaskEntryJson>
{
 protected override string GetFragment() => Constants.TimeEntriesPath;
}
