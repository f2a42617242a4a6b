/*
 * Binds the relationship definition table to RelationshipDefinitionJson records, and overrides
 * GetFieldsAsync to return an empty field array for any record type.
 */
using EndpointTables = UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class RelationshipDefinitionEndpoint
    : TableEndpointBase<RelationshipDefinitionJson, ApiClientBase>
{
    public RelationshipDefinitionEndpoint()
        : base(EndpointTables.RelationshipDefinition)
    {
    }

    protected override async Task<ImmutableArray<string>> GetFieldsAsync<T>()
    {
        return [];
    }
}
