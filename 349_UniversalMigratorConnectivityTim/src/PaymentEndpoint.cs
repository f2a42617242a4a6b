/*
 * Points the keyed endpoint at payments: items come from the "Payment" node, pages from
 * "PagedPayments".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class PaymentEndpoint : Endpoint<long, PaymentJson>
{
    protected override String ItemResponseNode() =>
        "Payment";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
