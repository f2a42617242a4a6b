/*
 * Binds FeeActivityJson records to the FeeActivity table through the shared table endpoint base,
 * typed on ApiClient.
 */
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

/// <summary>
/// FeeActivity
/// </summary>
public class FeeActivityEndpoint : TableEndpointBase<FeeActivityJson, ApiClient>
{
    public FeeActivityEndpoint() : base(EndpointTables.FeeActivity)
    {
    
    }
}
