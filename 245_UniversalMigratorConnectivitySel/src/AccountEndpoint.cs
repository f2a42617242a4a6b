/*
 * The account endpoint for AccountJson on ApiClient, built entirely by AccountEndpointBase's
 * parameterless constructor.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class AccountEndpoint
    : AccountEndpointBase<AccountJson, ApiClient>
{
    public AccountEndpoint()
    {

    }
}
