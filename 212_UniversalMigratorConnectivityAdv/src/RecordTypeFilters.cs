/*
 * Two shared Account record type filters in the advpm namespace, for developer names Business and
 * Individual; each is built once, and every read returns that same instance.
 */
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public static class RecordTypeFilters
{
    public static IRecordTypeFilter Account_Business { get; } = new RecordTypeFilter()
    {
        Table = "Account",
        Namespace = Advologix.Namespaces.AdvologixPm,
        DeveloperName = "Business",
    };

    public static IRecordTypeFilter Account_Individual { get; } = new RecordTypeFilter()
    {
        Table = "Account",
        Namespace = Advologix.Namespaces.AdvologixPm,
        DeveloperName = "Individual",
    };
}
