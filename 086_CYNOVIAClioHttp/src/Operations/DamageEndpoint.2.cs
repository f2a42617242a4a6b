using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

/// <summary>
/// Typed access to damage records, keyed by long id, using the default damage URIs.
/// </summary>
public class DamageEndpoint : Endpoint<long, DamageJson>
{
    public DamageEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Damages);
}
