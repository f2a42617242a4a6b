/*
 * Binds TimeActivityJson items to the task assignments path for reads and listing.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class TimeActivityEndpoint: JsonEndpoint<TimeActivityJson>
{
 protected override string GetFragment() => Constants.TaskAssignmentsPath;
}
