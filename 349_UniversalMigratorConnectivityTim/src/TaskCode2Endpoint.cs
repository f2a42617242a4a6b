/*
 * Points the keyed endpoint at TaskCode2 records, read as TaskCodeJson: items come from
 * "TaskCode2", pages from "PagedTaskCode2s".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv
{
    public class TaskCode2Endpoint : Endpoint<long, TaskCodeJson>
    {
        protected override String ItemResponseNode() =>
            "TaskCode2";

        protected override String PageResponseNode() =>
            "Paged" + ItemResponseNode() + "s";
    }
}
