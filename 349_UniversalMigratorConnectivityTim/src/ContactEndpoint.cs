/*
 * Points the keyed endpoint at contacts; pages come from "PagedContact", which has no trailing
 * "s".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ContactEndpoint : Endpoint<long, ContactJson>
{
    protected override String ItemResponseNode() =>
        "Contact";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode();
}
