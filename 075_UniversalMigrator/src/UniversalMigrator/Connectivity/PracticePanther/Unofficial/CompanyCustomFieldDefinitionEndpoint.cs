/*
 * Fetches company custom-field definitions by binding the inherited JSON listing to the shard's
 * company custom-field path.
 */
namespace UniversalMigrator.Connectivity.PracticePanther.Unofficial;

public class CompanyCustomFieldDefinitionEndpoint : JsonEndpoint<CustomFieldDefinitionListJson>
{
    public CompanyCustomFieldDefinitionEndpoint(ApiClient ApiClient)
        : base(ApiClient,ApiClient.Shard.CompanyCustomFields)
    {
    }
}
