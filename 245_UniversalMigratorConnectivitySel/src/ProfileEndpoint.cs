/*
 * The ProfileJson endpoint on ApiClient, built entirely by ProfileEndpointBase's parameterless
 * constructor, with no name given here.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class ProfileEndpoint
    : ProfileEndpointBase<ProfileJson, ApiClient>
{
    public ProfileEndpoint()
    {

    }
}
