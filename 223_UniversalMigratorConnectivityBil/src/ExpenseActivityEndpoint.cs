/*
 * Lists expense activities from the API's lists/expense-activities path, paged by the base
 * endpoint.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Bill4Time;

public class ExpenseActivityEndpoint
    : Endpoint<long, ExpenseActivityJson>
{
    protected override Uri ListFragment() => ApiUri("lists/expense-activities");
}
