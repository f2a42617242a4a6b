/*
 * Points the keyed endpoint at expense activities: items come from "ExpenseActivity", pages from
 * "PagedExpenseActivitys".
 */
using System;
namespace UniversalMigrator.Connectivity.TimeSolv;

public class ExpenseActivityEndpoint : Endpoint<long, ExpenseActivityJson>
{
    protected override String ItemResponseNode() =>
        "ExpenseActivity";

    protected override String PageResponseNode() =>
        "Paged" + ItemResponseNode() + "s";
}
