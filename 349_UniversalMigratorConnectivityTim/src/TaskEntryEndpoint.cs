/*
 * Points the keyed endpoint at task entries: items come from "TaskEntry", pages from
 * "PagedTaskEntrys".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class TaskEntryEndpoint : Endpoint<long, TaskEntryJson>
{
    protected override String ItemResponseNode() =>
        "TaskEntry";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
