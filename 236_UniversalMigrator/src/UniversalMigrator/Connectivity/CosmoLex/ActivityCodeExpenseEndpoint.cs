/*
 * Pages and fetches activity code expense records by string key.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class ActivityCodeExpenseEndpoint : Endpoint<string, ActivityCodeExpenseJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "activitycodeexpenses";
}
