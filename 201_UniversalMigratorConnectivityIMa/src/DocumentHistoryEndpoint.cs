/*
 * Fetches pages of a document's history entries for one customer, library and document. ListQuery
 * only packages the identifiers and optional extra arguments into a DocumentHistoryListQuery bound
 * to this endpoint. The GetPageAsync overloads then narrow a PageFilter to a SkipFilter and fold
 * skip, take and total into one ArgRequest together with any caller arguments. The last overload
 * issues the GET.
 */
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentHistoryEndpoint : Endpoint
{
    /// <summary>
    /// No request is made here; Args is kept as the query's Filter and used by later page calls.
    /// </summary>
    public DocumentHistoryListQuery ListQuery(long CustomerId, string Library, string Id, ArgRequest? Args = null) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Id = Id,
        Filter = Args
    };

    internal Task<ResponseListJson<DocumentHistoryJson>> GetPageAsync(long CustomerId, string Library, string Id, PageFilter Filter, ArgRequest? Args, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetPageAsync(CustomerId, Library, Id, Filter.ToSkipFilter(), Args, Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.

    internal Task<ResponseListJson<DocumentHistoryJson>> GetPageAsync(long CustomerId, string Library, string Id, SkipFilter Filter, ArgRequest? Args, CancellationToken Token)
    {
        // Caller Args are aggregated after the paging arguments, and the total argument is driven
        // by the same Skip value as the offset.
        var Filters = ArgRequests.Aggregate(ArgRequests.Skip(Filter.Skip), ArgRequests.Take(Filter.Take), ArgRequests.Total(Filter.Skip), Args);
        return GetPageAsync(CustomerId, Library, Id, Filters, Token);
    }

    /// <summary>
    /// Uses GetResponseListAsync, so the result keeps the list response wrapper instead of the bare
    /// ImmutableArray the other list calls here return.
    /// </summary>
    internal Task<ResponseListJson<DocumentHistoryJson>> GetPageAsync(long CustomerId, string Library, string Id, ArgRequest Filter, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetResponseListAsync<DocumentHistoryJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.documents}/{Id}/{c.history}", Filter.GetArgs()), Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.
}
