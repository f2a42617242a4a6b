/*
 * Binds a long-keyed BankAccountJson endpoint to the given client, using the default URIs from the
 * BankAccounts configuration.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class BankAccountEndpoint : Endpoint<long, BankAccountJson>
{
    public BankAccountEndpoint(ApiClient Client) : base(Client, BankAccountEndpoint.DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
    {
        return EndpointUris.FromDefault(UriConfigurations.BankAccounts);
    }
}
