/*
 * Points the keyed endpoint at invoices: items come from the "Invoice" node, pages from
 * "PagedInvoices".
 */
using System;

namespace UniversalMigrator.Connectivity.TimeSolv;

public class InvoiceEndpoint : Endpoint<long, InvoiceJson>
{
    protected override String ItemResponseNode() =>
        "Invoice";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
