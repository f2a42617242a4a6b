/*
 * Endpoint for expense category records keyed by long ids; its URIs derive from the expense
 * categories configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class ExpenseCategoryEndpoint : Endpoint<long, ExpenseCategoryJson>
{
    public ExpenseCategoryEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.ExpenseCategories);
}
