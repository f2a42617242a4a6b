/*
 * Lists the organization's users through the Graph client's Users collection. It then yields one
 * result holding either those users or the exception caught while listing them.
 */
using System.Collections.Immutable;
using Microsoft.Graph;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Extraction;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Users_FromOrganization_Agent : Return_Agent<Return_Users_FromOrganization>
{
    protected override async IAsyncEnumerable<object> InvokeInternalAsync( ApiClient ApiClient, CancellationToken Token )
    {
        // The whole list is gathered before the single result is yielded, so consumers see no
        // partial output.
        var (Users, Error) =
            await Task();

        yield return
            new Return_Users_FromOrganization_Results
                   {
                       Success = Users,
                       Error = Error
                   };

        yield break;

        async Task<(ImmutableArray<Microsoft.Graph.Models.User>? Users, Exception? Error)> Task()
        {
            try
            {
                var z =
                    await ApiClient.Client!
                                   .Users.ListAsync( Token )
                                   .ToListAsync( Token )
                                   .DefaultAwait();

                return ( ImmutableArray.ToImmutableArray( z ), null );
            }
            catch ( Exception x )
            {
                // Errors are returned in the result's Error field rather than thrown, and Success
                // stays null.
                return ( null, x );
            }
        }
    }
}
