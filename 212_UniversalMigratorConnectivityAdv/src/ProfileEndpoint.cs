/*
 * Profile endpoint typed to ProfileJson and ApiClient; ProfileEndpointBase supplies all of its
 * behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class ProfileEndpoint : ProfileEndpointBase<ProfileJson, ApiClient>
{
}
