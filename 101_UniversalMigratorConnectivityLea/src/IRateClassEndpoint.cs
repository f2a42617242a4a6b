/*
 * Declares listing rate classes filtered by their deleted flag, returning a nullable array.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IRateClassEndpoint : IApiEndpoint
{
    Task<ImmutableArray<RateClassJson>?> GetAsync(
        bool Deleted,
        CancellationToken Token = default
    );
}
