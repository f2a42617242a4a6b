/*
 * An endpoint for ItemTemplateJson on ApiClient, which hands EndpointBase the name
 * seltalio_pm__Item_Template__c and nothing else.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ItemTemplateEndpoint
    : EndpointBase<ItemTemplateJson, ApiClient>
{
    public ItemTemplateEndpoint()
        : base("seltalio_pm__Item_Template__c")
    {

    }
}
