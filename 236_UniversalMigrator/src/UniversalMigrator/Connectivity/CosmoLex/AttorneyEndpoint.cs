/*
 * Pages and fetches attorney records by string key.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class AttorneyEndpoint : Endpoint<string, AttorneyJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "attorneys";
}
