/*
 * Points the keyed endpoint at ledger entries: items come from "LedgerEntry", pages from
 * "PagedLedgerEntrys".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class LedgerEntryEndpoint : Endpoint<long, LedgerEntryJson>
{
    protected override String ItemResponseNode() =>
        "LedgerEntry";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
