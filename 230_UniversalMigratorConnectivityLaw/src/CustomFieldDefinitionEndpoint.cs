/*
 * Lists all custom field definitions with one GET; a null reply becomes an empty array.
 */
namespace UniversalMigrator.Connectivity.Lawcus;

public class CustomFieldDefinitionEndpoint
	: ListAllEndpoint<CustomFieldDefinitionLoadJson>
{
	public override Task<ImmutableArray<CustomFieldDefinitionLoadJson>> ListAsync(CancellationToken Token = default)
		=> GetJsonListAsync<CustomFieldDefinitionLoadJson>("/api/integration/v6.3/customfielddefinition/listall", Token);
}
