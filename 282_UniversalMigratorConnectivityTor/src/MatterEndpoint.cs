/*
 * Exposes the matter table through TableEndpointBase, typed to MatterJson rows and ApiClient.
 */
using System.Text.Json;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class MatterEndpoint : TableEndpointBase<MatterJson, ApiClient>
{
    public MatterEndpoint() : base(EndpointTables.Matter)
    {
    }
}
