/*
 * Lists task entries from the node REST task-presenter path rather than the versioned API lists.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class TaskEntryEndpoint
    : Endpoint<long, TaskEntryJson>
{
    protected override Uri ListFragment() => NodeUri("task-presenter");
}
