/*
 * An endpoint for DeprecatedTimeActivityJson on ApiClient. It gives EndpointBase
 * "Deprecated_Time_Activity" as is, without the prefix and suffix the other names use.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DeprecatedTimeActivityEndpoint
    : EndpointBase<DeprecatedTimeActivityJson, ApiClient>
{
    public DeprecatedTimeActivityEndpoint()
        : base("Deprecated_Time_Activity")
    {

    }
}
