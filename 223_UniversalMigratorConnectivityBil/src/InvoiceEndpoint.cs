/*
 * Lists invoices from the API's lists/invoices path, paged by the base endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class InvoiceEndpoint
    : Endpoint<long, InvoiceJson>
{
    protected override Uri ListFragment() => ApiUri("lists/invoices");
}
