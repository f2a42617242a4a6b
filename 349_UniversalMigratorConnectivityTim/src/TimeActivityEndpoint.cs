/*
 * Points the keyed endpoint at time activities: items come from "TimeActivity", pages from
 * "PagedTimeActivitys".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class TimeActivityEndpoint : Endpoint<long, TimeActivityJson>
{
    protected override String ItemResponseNode() =>
        "TimeActivity";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
