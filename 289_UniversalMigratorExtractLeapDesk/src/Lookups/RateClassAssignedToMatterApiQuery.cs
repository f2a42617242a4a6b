/*
 * Streams rate-class-to-matter assignment responses by querying the API once per key of the shared
 * RateClassApiCache, skipping null results.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LeapDesktop;

namespace UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;

/// <summary>
/// Queries the API for rate_class_assigned_to_matter records.
/// </summary>
class RateClassAssignedToMatterApiQuery : ApiQuery<RateClassAssignedToMatterResponseJson>
{
    public required RateClassApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<RateClassAssignedToMatterResponseJson> GetValuesAsync(IApiClient ApiClient, CancellationToken Token)
    {
        // The keys are the rate class ids; the loop issues sequential awaited calls, with no
        // concurrency limit applied.
        foreach (var Parent in Cache.ById.Keys)
        {
            // Passing Token lets cancellation end the enumeration during a pending request.
            var Response = await ApiClient.RateClassAssignedToMatter.GetAsync(Parent, Token).DefaultAwait();

            if (Response is not null)
            {
                yield return Response;
            }
        }
    }
}
