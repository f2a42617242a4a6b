/*
 * User endpoint typed to UserJson and ApiClient; UserEndpointBase supplies all behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class UserEndpoint : UserEndpointBase<UserJson, ApiClient>
{
}
