/*
 * Binds a long-keyed BankTransactionJson endpoint to the given client, using the default URIs from
 * the BankTransactions configuration.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class BankTransactionEndpoint : Endpoint<long, BankTransactionJson>
{
    public BankTransactionEndpoint(ApiClient Client) : base(Client, BankTransactionEndpoint.DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
    {
        return EndpointUris.FromDefault(UriConfigurations.BankTransactions);
    }
}
