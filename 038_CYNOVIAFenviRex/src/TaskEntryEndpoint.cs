/*
 * Binds task-entry requests, long keys and task-entry records to rest/tasks.
 */
using UniversalMigrator.Connectivity;

namespace CYNOVIA.FenviRex;

public class TaskEntryEndpoint : Endpoint<TaskEntryRequest, long, TaskEntryJson>
{
    public override string Fragment => "rest/tasks";
}
