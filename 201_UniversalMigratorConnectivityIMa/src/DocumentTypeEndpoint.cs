/*
 * Reads one page of a library-level collection, deserialized as DocumentTypeJson. GetQuery
 * supplies a DocumentTypeListQuery that carries the customer and library. The PageFilter overload
 * converts to a SkipFilter, and the SkipFilter overload turns Skip and Take into offset, limit and
 * total query pairs before calling GetListAsync on the path under the library that ends in
 * c.departments.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;
public class DocumentTypeEndpoint : Endpoint
{
    public DocumentTypeListQuery GetQuery(long CustomerId, string Library) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library
    };

    public Task<System.Collections.Immutable.ImmutableArray<DocumentTypeJson>> GetPageAsync(long CustomerId, string Library, PageFilter Filter, CancellationToken Token = default)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetPageAsync(CustomerId, Library, Filter.ToSkipFilter(), Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.

    public Task<System.Collections.Immutable.ImmutableArray<DocumentTypeJson>> GetPageAsync(long CustomerId, string Library, SkipFilter Filter, CancellationToken Token = default)
    {
        // The pairs are sent in this order, and the total pair is computed from Skip, as the
        // offset is.
        var data = new (string, string)[]
        {
            (ArgRequests.OFFSET, ArgRequests.GetOffset(Filter.Skip)),
            (ArgRequests.LIMIT, ArgRequests.GetLimit(Filter.Take)),
            (ArgRequests.TOTAL, Total(Filter.Skip))
        };
        return GetListAsync<DocumentTypeJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.departments}", data), Token);
    }
}
