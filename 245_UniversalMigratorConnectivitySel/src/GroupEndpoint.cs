/*
 * The GroupJson endpoint on ApiClient, built entirely by GroupEndpointBase's parameterless
 * constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class GroupEndpoint
    : GroupEndpointBase<GroupJson, ApiClient>
{
    public GroupEndpoint()
    {

    }
}
