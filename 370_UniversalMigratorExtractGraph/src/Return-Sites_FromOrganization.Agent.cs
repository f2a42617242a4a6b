/*
 * Collects every site that the client's ListSitesAsync returns into one immutable array. It yields
 * a single result carrying either that array or the exception that stopped the listing, with no
 * filter involved.
 */
using System.Collections.Immutable;
using System.Linq;

using UniversalMigrator.Connectivity.Graph;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Sites_FromOrganization_Agent
 : Return_Agent<Return_Sites_FromOrganization>
{
    protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var success = default(ImmutableArray<Microsoft.Graph.Models.Site>?);
        var error = default(Exception);

        try
        {
            var list = await ApiClient.ListSitesAsync(Token).ToListAsync(Token).DefaultAwait();
            success = list.ToImmutableArray();
        }
        catch (Exception ex)
        {
            error = ex;
        }

        // On failure Success stays null, so callers tell the outcomes apart by which field is set.
        yield return new Return_Sites_FromOrganization_Results
        {
            Success = success,
            Error = error,
        };
    }
}
