/*
 * Declares a free-text matter search returning a nullable array, and fetching a matter's content
 * package by id, which may be null.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.MatterSearch;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IMatterEndpoint : IApiEndpoint
{
    Task<ImmutableArray<MatterSearchResultJson>?> SearchAsync(
        string Query,
        CancellationToken Token = default
    );

    Task<ContentPackage?> GetContentPackageAsync(
        string MatterId
    );
}
