/*
 * Builds endpoint operations for messages under one client portal, whose id is fixed at
 * construction and also kept in DocumentId.
 */
using CYNOVIA.Clio.Entities.Json;

namespace CYNOVIA.Clio.Http.Operations;

public class ClientPortalMessageEndpoint : Endpoint<long, ClientPortalMessageJson>
{
    protected long DocumentId { get; }
    
    public ClientPortalMessageEndpoint(long DocumentId, ApiClient Client) : 
        base(Client, DefaultUris(DocumentId))
    {
        this.DocumentId = DocumentId;
    }

    /// <summary>
    /// Id 42 yields /api/v4/client_portals/42/client_portal_messages, and each instance gets a
    /// fresh configuration.
    /// </summary>
    private static EndpointUris DefaultUris(long DocumentId) => 
        EndpointUris.FromDefault(UriConfigurations.ClientPortalMessages(DocumentId));
}
