/*
 * Endpoint for fixed fee category records keyed by long ids; its URIs derive from the fixed fee
 * categories configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class FixedFeeCategoryEndpoint : Endpoint<long, FixedFeeCategoryJson>
{
    public FixedFeeCategoryEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.FixedFeeCategories);
}
