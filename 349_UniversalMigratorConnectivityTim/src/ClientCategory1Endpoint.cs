/*
 * Points the keyed endpoint at ClientCategory1 records: items come from "ClientCategory1", pages
 * from "PagedClientCategory1s".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ClientCategory1Endpoint : Endpoint<long, ClientCategory1Json>
{
    protected override String ItemResponseNode() =>
        "ClientCategory1";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
