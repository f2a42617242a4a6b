/*
 * Points the keyed endpoint at clients: items come from the "Client" node, pages from
 * "PagedClients".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ClientEndpoint : Endpoint<long, ClientJson>
{
    protected override String ItemResponseNode() =>
        "Client";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
