/*
 * Points the keyed endpoint at trust bank accounts: items come from "TrustBankAccount", pages from
 * "PagedTrustBankAccounts".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class TrustBankAccountEndpoint : Endpoint<long, TrustBankAccountJson>
{
    protected override String ItemResponseNode() =>
        "TrustBankAccount";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
