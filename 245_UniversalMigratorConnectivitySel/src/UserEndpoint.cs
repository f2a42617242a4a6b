/*
 * The UserJson endpoint on ApiClient, configured only by UserEndpointBase's parameterless
 * constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class UserEndpoint
    : UserEndpointBase<UserJson, ApiClient>
{
    public UserEndpoint()
    {

    }
}
