/*
 * Endpoint for custom field group records keyed by long ids; all of its URIs derive from the
 * custom field definition sets configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class CustomFieldGroupEndpoint : Endpoint<long, CustomFieldGroupJson>
{
    public CustomFieldGroupEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.CustomFieldDefinitionSets);
}
