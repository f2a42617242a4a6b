/*
 * Fetches every cabinet summary through the API client and yields exactly one result record. That
 * record carries either the list or the caught exception.
 */
using System.Collections.Immutable;

using UniversalMigrator.Connectivity.DocuWare;

namespace UniversalMigrator.Extract.DocuWare.Agents;

internal class Return_Drives_Agent : ReturnAgent<Return_Drives>
{
    protected override async IAsyncEnumerable<object> InvokeInternalAsync(
        ApiClient ApiClient,
        CancellationToken Token)
    {
        ImmutableArray<CabinetSummaryJson>? Success = null;
        Exception? Error = null;
        try
        {
            var TargetDrives = await ApiClient.Cabinet.GetAllAsync(Token).DefaultAwait();
            // A null response becomes an empty array, so Success stays null only when an exception
            // was caught.
            Success = TargetDrives.EmptyIfNull().ToImmutableArray();
        }
        catch (Exception Exception)
        {
            Error = Exception;
        }

        var Result = new Return_Drives_Results
        {
            Success = Success,
            Error = Error,
        };
        yield return Result;
    }
}
