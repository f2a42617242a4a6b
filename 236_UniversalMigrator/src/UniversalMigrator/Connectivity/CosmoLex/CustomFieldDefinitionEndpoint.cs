/*
 * Pages and fetches custom field definitions keyed by a long id.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

using Json;

public class CustomFieldDefinitionEndpoint : Endpoint<long, CustomFieldDefinitionJson>
{
    protected override string GetPageFragment() =>
        /*lang=http,strict*/ "customfielddefinitions";
}
