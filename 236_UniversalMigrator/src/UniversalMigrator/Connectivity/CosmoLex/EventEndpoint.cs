/*
 * Pages and fetches event records keyed by a long id.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class EventEndpoint : Endpoint<long, EventJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "event";
}
