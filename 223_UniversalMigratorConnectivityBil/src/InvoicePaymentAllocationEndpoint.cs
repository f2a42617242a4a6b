/*
 * Lists invoice payment allocations from the API's lists/invoice-payment-allocations path, paged
 * by the base endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class InvoicePaymentAllocationEndpoint
    : Endpoint<long, InvoicePaymentAllocationJson>
{
    protected override Uri ListFragment() => ApiUri("lists/invoice-payment-allocations");
}
