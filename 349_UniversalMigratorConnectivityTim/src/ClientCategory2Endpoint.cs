/*
 * Points the keyed endpoint at ClientCategory2 records: items come from "ClientCategory2", pages
 * from "PagedClientCategory2s".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ClientCategory2Endpoint : Endpoint<long, ClientCategory2Json>
{
    protected override String ItemResponseNode() =>
        "ClientCategory2";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
