/*
 * Puts document packet listing, and lookup by id, behind AccountingEndpointThrottle's InvokeAsync.
 * Each method wraps the matching call on the wrapped IDocumentPacketEndpoint in a lambda.
 */
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.DocumentRegister;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class DocumentPacketEndpointThrottle(IDocumentPacketEndpoint Base)
    : AccountingEndpointThrottle<IDocumentPacketEndpoint>(Base), IDocumentPacketEndpoint
{
    public Task<ImmutableArray<DocumentPacketSearchJson>?> ListAsync(CancellationToken Token = default)
    {
        return InvokeAsync(()
            => Base.ListAsync(Token));
    }

    public Task<DocumentPacketGetJson> GetAsync(string Id, CancellationToken Token = default)
    {
        // Id and the caller's token pass through to the wrapped call unchanged.
        return InvokeAsync(()
            => Base.GetAsync(Id, Token));
    }
}
