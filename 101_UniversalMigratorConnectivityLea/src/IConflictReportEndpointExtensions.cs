/*
 * Streams conflict reports by requesting page 0 twice, with the boolean argument false then true,
 * and yielding the results.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.ConflictCheck;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public static class IConflictReportEndpointExtensions
{
    public static async IAsyncEnumerable<ConflictReportJson> ListAsync(this IConflictReportEndpoint This,
        [EnumeratorCancellation] CancellationToken Token = default)
    {
        var Response = await This.GetPageAsync(0, false, Token).DefaultAwait();
        var ActualResponse = await This.GetPageAsync(0, true, Token).DefaultAwait();

        // When both responses share a MatterId, DistinctBy keeps the first, so only the false-flag
        // response is yielded.
        foreach (var Item in new List<ConflictReportJson> { Response, ActualResponse }
                     .DistinctBy(x => x.MatterId)
                     .ToList())
        {
            yield return Item;
        }
    }
}
