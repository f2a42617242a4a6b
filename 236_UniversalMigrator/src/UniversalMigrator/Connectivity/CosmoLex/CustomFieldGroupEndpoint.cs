/*
 * Pages and fetches custom field groups keyed by a long id.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class CustomFieldGroupEndpoint : Endpoint<long, CustomFieldGroupJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "group";
}
