/*
 * Binds the package table to PackageJson records through the shared table endpoint base.
 */
using EndpointTables = UniversalMigrator.Connectivity.DynamicsBase.EndpointTablesBase;

namespace UniversalMigrator.Connectivity.DynamicsBase;

public class PackageEndpoint
    : TableEndpointBase<PackageJson, ApiClientBase>
{
    public PackageEndpoint()
        : base(EndpointTables.Package)
    {
    }
}
