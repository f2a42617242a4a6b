/*
 * Collects the signed-in user through the Graph client's Me endpoint and yields one result holding
 * the users or a caught exception. The Me call is made only when the client has no service
 * account.
 */
using System.Collections.Immutable;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Extraction;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Users_FromMe_Agent : Return_Agent<Return_Users_FromMe>
{
    protected override async IAsyncEnumerable<object> InvokeInternalAsync( ApiClient ApiClient, CancellationToken Token )
    {
        var (Users, Error) =
            await Task();

        yield return
            new Return_Users_FromMe_Results
                   {
                       Success = Users,
                       Error = Error
                   };

        yield break;

        async Task<(ImmutableArray<User>? Users, Exception? Error)> Task()
        {
            try
            {
                var u = new List<User>();

                // With a service account set, the Me call is skipped and an empty, non-null array
                // is returned.
                if ( ApiClient.ServiceAccount is null )
                {
                    var me =
                        (
                            await ApiClient.Client!.Me!.GetAsync( null, Token ).DefaultAwait()
                        );

                    u.AddRange( new[] { me! }.WhereIsNotNull() );
                }

                return
                    ( ImmutableArray.ToImmutableArray( u! ), null! );
            }
            catch ( Exception x )
            {
                // Any failure is reported through the result's Error with a null Success, instead
                // of being thrown.
                return ( null, x );
            }
        }
    }
}
