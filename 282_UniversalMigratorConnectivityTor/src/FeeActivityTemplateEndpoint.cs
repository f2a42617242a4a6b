/*
 * Exposes the fee activity template table through TableEndpointBase, typed to
 * FeeActivityTemplateJson rows and ApiClient.
 */
using System.Threading.Channels;
using UniversalMigrator.Connectivity.DynamicsBase;

namespace UniversalMigrator.Connectivity.Tornedex;

public class FeeActivityTemplateEndpoint : TableEndpointBase<FeeActivityTemplateJson, ApiClient>
{
    public FeeActivityTemplateEndpoint() : base(EndpointTables.FeeActivityTemplate)
    {
    }
}
