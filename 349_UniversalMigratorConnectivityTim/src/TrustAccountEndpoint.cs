/*
 * Points the keyed endpoint at trust accounts: items come from "TrustAccount", pages from
 * "PagedTrustAccounts".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class TrustAccountEndpoint : Endpoint<long, TrustAccountJson>
{
    protected override String ItemResponseNode() =>
        "TrustAccount";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
