/*
 * Binds the connection table to ConnectionJson records through the shared table endpoint base.
 */
using EndpointTables = UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class ConnectionEndpoint
    : TableEndpointBase<ConnectionJson, ApiClientBase>
{
    public ConnectionEndpoint()
        : base(EndpointTables.Connection)
    {
    }
}
