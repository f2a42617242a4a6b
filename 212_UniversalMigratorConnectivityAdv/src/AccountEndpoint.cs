/*
 * Account endpoint typed to AccountJson and ApiClient; AccountEndpointBase supplies all of its
 * behaviour.
 */
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix;

public class AccountEndpoint : AccountEndpointBase<AccountJson, ApiClient>
{
}
