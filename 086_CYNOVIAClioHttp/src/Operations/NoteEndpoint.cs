/*
 * Endpoint for note records keyed by long ids; its URIs derive from the notes URI configuration.
 */
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Uris;

namespace CYNOVIA.Clio.Http.Operations;

public class NoteEndpoint : Endpoint<long, NoteJson>
{
    public NoteEndpoint(ApiClient Client) : base(Client, DefaultUris())
    {
    }

    private static EndpointUris DefaultUris()
        => EndpointUris.FromDefault(UriConfigurations.Notes);
}
