/*
 * Enumerates all custom field definitions through the shared ListAllAsync helper using the custom
 * field definitions path; no per-item lookup is offered.
 */
namespace UniversalMigrator.Connectivity.ClioGrow;

public class CustomFieldDefinitionEndpoint : Endpoint<CustomFieldDefinitionJson>
{
    public override IAsyncEnumerable<CustomFieldDefinitionJson> ListAsync([System.Runtime.CompilerServices.EnumeratorCancellation] CancellationToken Token = default)
    {
        return ListAllAsync(Constants.V2ApiCustomFieldDefinitionsPath, Token);
    }
}
