/*
 * Lists the child sites of the site named by the filter value and yields one result object with
 * either those sites or the caught exception. It follows the same shape as the group and
 * organization agents and differs only in the endpoint it indexes.
 */
using System.Collections.Immutable;
using System.Linq;

using UniversalMigrator.Connectivity.Graph;

using static System.StringExtensions_NullAndEmpty;

namespace UniversalMigrator.Extract.Graph;

internal class Return_Sites_FromParentSiteId_Agent
 : Return_Agent<Return_Sites_FromParentSiteId>
{
    public required Return_Sites_FromParentSiteId_Filter Filter { protected get; init; }

    protected override async IAsyncEnumerable<object> InvokeInternalAsync(ApiClient ApiClient, CancellationToken Token)
    {
        var success = default(ImmutableArray<Microsoft.Graph.Models.Site>?);
        var error = default(Exception);
        
        try
        {
            var siteId = Filter.TryGetValue();
            // A null or blank value makes no request, and the yielded result then has both Success
            // and Error null.
            if (siteId is not null && siteId.IsNotBlank())
            {
                var list = await ApiClient.Client.Sites[siteId].Sites.ListAsync(Token).ToListAsync(Token).DefaultAwait();
                success = list.ToImmutableArray();
            }
        }
        catch (Exception ex)
        {
            error = ex;
        }

        yield return new Return_Sites_FromParentSiteId_Results
        {
            Success = success,
            Error = error,
        };
    }
}
