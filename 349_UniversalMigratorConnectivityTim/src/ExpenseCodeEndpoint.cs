/*
 * Points the keyed endpoint at expense codes: items come from "ExpenseCode", pages from
 * "PagedExpenseCodes".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ExpenseCodeEndpoint : Endpoint<long, ExpenseCodeJson>
{
    protected override String ItemResponseNode() =>
        "ExpenseCode";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
