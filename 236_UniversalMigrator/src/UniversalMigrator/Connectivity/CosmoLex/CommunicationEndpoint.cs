/*
 * Pages and fetches communication records keyed by a long id.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class CommunicationEndpoint : Endpoint<long, Json.CommunicationJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "communications";
}
