/*
 * Declares listing document register entries, either all of them or for one matter, and fetching
 * one entry by id.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IDocumentRegisterEndpoint : IApiEndpoint
{
    Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(
        CancellationToken Token = default
    );

    /// <summary>
    /// Narrows the listing to one matter; same result shape.
    /// </summary>
    Task<ImmutableArray<DocumentRegisterSearchJson>?> ListAsync(
        string MatterId,
        CancellationToken Token = default
    );

    Task<DocumentRegisterGetJson> GetAsync(
        string Id,
        CancellationToken Token = default
    );
}
