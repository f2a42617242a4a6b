/*
 * Pages and fetches activity code task records by string key.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class ActivityCodeTaskEndpoint : Endpoint<string, ActivityCodeTaskJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "activitycodetasks";
}
