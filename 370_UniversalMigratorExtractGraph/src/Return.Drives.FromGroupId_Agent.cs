/*
 * Lists a group's drives by group id, collecting the asynchronous listing into an immutable array.
 * It yields a single result holding either that array or the caught exception, so failures reach
 * the caller as data rather than as thrown errors.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Drives_FromGroupId_Agent : Return_Agent<Return_Drives_FromGroupId>
{
    public required Return_Drives_FromGroupId_Filter Filter { protected get; init; }

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
    {
        Return_Drives_FromGroupId_Results _return;
        {
            ImmutableArray<Microsoft.Graph.Models.Drive>? _success = default;
            Exception? _error = default;
            try
            {
                // A missing or blank group id skips the call, leaving Success and Error both null.
                if (Filter.TryGetValue() is { } groupId && groupId.IsNotBlank())
                {
                    var result = await ApiClient.Client
                                                .Groups[groupId].Drives.ListAsync(Token)
                                                .ToListAsync(Token)
                                                .DefaultAwait();

                    // A group with no drives yields an empty array, which is distinct from the
                    // null left when the call is skipped.
                    _success = result.ToImmutableArray();
                }
            }
            catch (Exception ex)
            {
                // Cancellation and service errors alike end up here.
                _error = ex;
            }

            _return = new Return_Drives_FromGroupId_Results
                      {
                          Success = _success,
                          Error   = _error
                      };
        }

        yield return _return;
    }
}
