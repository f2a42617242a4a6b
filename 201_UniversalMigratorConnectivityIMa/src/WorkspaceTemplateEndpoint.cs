/*
 * Lists a library's workspace templates using offset paging. GetQuery builds a query object bound
 * to this endpoint, and its non-generic overload uses ProfileSummaryJson as the item type. The
 * PageFilter overload of GetPageAsync converts its filter to a SkipFilter and delegates to the
 * SkipFilter overload. That overload maps skip and take to offset and limit parameters.
 */
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Connectivity.IManageWork;

public class WorkspaceTemplateEndpoint : Endpoint
{
    public WorkspaceTemplateListQuery<ProfileSummaryJson> GetQuery(long CustomerId, string Library)
    => GetQuery<ProfileSummaryJson>(CustomerId, Library);

    public WorkspaceTemplateListQuery<T> GetQuery<T>(long CustomerId, string Library)
    where T : IHasId<string>
    => new WorkspaceTemplateListQuery<T>
    {
        Endpoint    = this,

        CustomerId  = CustomerId,
        Library     = Library
    };

    internal Task<ResponseListJson<T>> GetPageAsync<T>(long CustomerId, string Library, PageFilter Filter, CancellationToken Token)
    {
        // The conversion happens only here, so both overloads send the same request shape.
        var Filter1 = Filter.ToSkipFilter();
        return GetPageAsync<T>(CustomerId, Library, Filter1, Token);
    }

    internal Task<ResponseListJson<T>> GetPageAsync<T>(long CustomerId, string Library, SkipFilter Filter, CancellationToken Token)
    {
        const string SKIP       = "offset";
        const string TAKE       = "limit";
        const string COUNT      = "total_count";

        // The total_count value is derived from the skip alone via Total, while take affects only
        // the limit.
        var param = new (string Key, string Value)[]
        {
            (SKIP,                  ArgRequests.GetOffset(Filter.Skip)),
            (TAKE,                  ArgRequests.GetLimit(Filter.Take)),
            (COUNT,                  Total(Filter.Skip))
        };

        var uri = WorkOrWebUri($"customers/{CustomerId}/libraries/{Library}/workspace_templates", param);
        return GetResultResponseListAsync<T>(ApiClient.DefaultSender, uri, Token);
    }
}
