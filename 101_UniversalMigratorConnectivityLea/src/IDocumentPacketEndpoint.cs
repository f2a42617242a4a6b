/*
 * Declares listing all document packets as nullable search results, and fetching one packet's full
 * record by id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IDocumentPacketEndpoint : IApiEndpoint
{
    Task<ImmutableArray<DocumentPacketSearchJson>?> ListAsync(
        CancellationToken Token = default
    );

    Task<DocumentPacketGetJson> GetAsync(
        string Id,
        CancellationToken Token = default
    );
}
