/*
 * Points the keyed endpoint at TaskCode1 records, read as TaskCodeJson: items come from
 * "TaskCode1", pages from "PagedTaskCode1s".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv
{
    public class TaskCode1Endpoint : Endpoint<long, TaskCodeJson>
    {
        protected override String ItemResponseNode() =>
            "TaskCode1";

        protected override String PageResponseNode() =>
            "Paged" + ItemResponseNode() + "s";
    }
}
