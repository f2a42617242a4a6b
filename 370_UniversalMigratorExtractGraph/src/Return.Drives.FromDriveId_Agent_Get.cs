/*
 * Fetches a single drive by its id through the Graph client and yields exactly one result object.
 * That result carries either the drive, wrapped in an array, or the exception raised while
 * fetching it. Nothing is thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Drives_FromDriveId_Agent : Return_Agent<Return_Drives_FromDriveId>
{
    public required Return_Drives_FromDriveId_Filter Filter { protected get; init; }

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
    {
        Return_Drives_FromDriveId_Results _return;
        {
            ImmutableArray<Drive>? _success = default;
            Exception? _error = default;
            try
            {
                // With a missing or blank id, no request is made and both Success and Error stay
                // null.
                if (Filter.TryGetValue() is { } driveId && driveId.IsNotBlank())
                {
                    var response = await ApiClient.Client
                                                  .Drives[driveId]
                                                  .GetAsync(cancellationToken: Token)
                                                  .DefaultAwait();

                    // A null response is dropped here. Success is then an empty array rather than
                    // null, while a found drive gives one element.
                    _success = new[] { response }
                   .WhereIsNotNull()
                   .ToImmutableArray();
                }
            }
            catch (Exception ex)
            {
                // Any failure, including cancellation through Token, is stored rather than
                // rethrown.
                _error = ex;
            }

            _return = new Return_Drives_FromDriveId_Results
                      {
                          Success = _success,
                          Error   = _error
                      };
        }

        yield return _return;
    }
}
