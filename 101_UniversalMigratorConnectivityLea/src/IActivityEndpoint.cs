/*
 * Declares fetching one activity's detail by its id, and fetching the activities that fall between
 * two dates.
 */
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Fee;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public interface IActivityEndpoint : IApiEndpoint
{
    Task<ActivityDetailJson> GetAsync(
        string ActivityId,
        CancellationToken Token = default
    );

    /// <summary>
    /// The array is nullable, so callers must test for null as well as for an empty array.
    /// </summary>
    Task<ImmutableArray<ActivityJson>?> GetPageAsync(
        DateTimeOffset FromDate,
        DateTimeOffset TillDate,
        CancellationToken Token = default
    );
}
