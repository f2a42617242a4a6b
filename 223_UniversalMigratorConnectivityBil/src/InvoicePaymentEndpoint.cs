/*
 * Lists invoice payments from the API's lists/invoice-payments path, paged by the base endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class InvoicePaymentEndpoint
    : Endpoint<long, InvoicePaymentJson>
{
    protected override Uri ListFragment() => ApiUri("lists/invoice-payments");
}
