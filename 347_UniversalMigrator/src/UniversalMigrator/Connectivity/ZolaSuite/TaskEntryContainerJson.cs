/*
 * Wraps a nullable list of task entries under NewTaskList.
 */
namespace UniversalMigrator.Connectivity.ZolaSuite;

record TaskEntryContainerJson( ) : JsonRecord
{
    public ImmutableArray<TaskEntryJson>? NewTaskList
    {
        get;
        init;
    }
}
