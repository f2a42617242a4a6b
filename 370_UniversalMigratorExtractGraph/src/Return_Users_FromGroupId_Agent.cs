/*
 * Fetches the user members of one group through the Graph client and yields exactly one result
 * object. That result carries either the users or an exception caught while fetching them. The
 * group id comes from the required Filter.
 */
using System.Collections.Immutable;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Extraction;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Users_FromGroupId_Agent : Return_Agent<Return_Users_FromGroupId>
{
    public required Return_Users_FromGroupId_Filter Filter { protected get; init; }

    
    protected override async IAsyncEnumerable<object> InvokeInternalAsync( ApiClient ApiClient, CancellationToken Token )
    {
        // The local function finishes before anything is yielded, so each invocation produces a
        // single result rather than streaming users.
        var (Users, Error) =
            await Task();

        yield return
            new Return_Users_FromGroupId_Results
                   {
                       Success = Users,
                       Error = Error
                   };

        yield break;

        async Task<(ImmutableArray<User>? Users, Exception? Error)> Task()
        {
            try
            {
                var groupId =
                    Filter
                       .TryGetValue();

                // A null or blank id skips the Graph call and returns (null, null), leaving the
                // result with neither users nor error.
                if ( groupId is not null && groupId.IsNotBlank() )
                {
                    var u =
                        await ApiClient.Client!
                                       .Groups[ groupId! ].Members.GraphUser.ListAsync( Token )
                                       .ToListAsync( Token )
                                       .DefaultAwait();

                    return ( ImmutableArray.ToImmutableArray( u ), null );
                }

                return ( null, null );
            }
            catch ( Exception x )
            {
                // Exceptions, including any raised through Token, are captured into the result
                // instead of escaping the enumeration.
                return ( null, x );
            }
        }
    }
}
