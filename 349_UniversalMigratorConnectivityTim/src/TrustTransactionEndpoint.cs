/*
 * Points the keyed endpoint at trust transactions: items come from "TrustTransaction", pages from
 * "PagedTrustTransactions".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class TrustTransactionEndpoint : Endpoint<long, TrustTransactionJson>
{
    protected override String ItemResponseNode() =>
        "TrustTransaction";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
