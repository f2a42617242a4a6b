/*
 * Reads option set definitions from their table endpoint, and overrides GetFieldsAsync to return
 * an empty field array for every record type.
 */
using EndpointTables = UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class OptionSetDefinitionEndpoint
    : TableEndpointBase<OptionSetDefinitionJson, ApiClientBase>
{
    public OptionSetDefinitionEndpoint()
        : base(EndpointTables.OptionSetDefinition)
    {
    }

    protected override async Task<ImmutableArray<string>> GetFieldsAsync<T>()
    {
        return [];
    }
}
