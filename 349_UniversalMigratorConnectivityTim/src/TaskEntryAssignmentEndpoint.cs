/*
 * Points the keyed endpoint at task entry assignments: items come from "TaskEntryAssignment",
 * pages from "PagedTaskEntryAssignments".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class TaskEntryAssignmentEndpoint : Endpoint<long, TaskEntryAssignmentJson>
{
    protected override String ItemResponseNode() =>
        "TaskEntryAssignment";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
