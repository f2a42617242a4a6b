/*
 * Loads the document folders of the scoped library with three API query styles: cursor, window and
 * page search. DocumentFolderApiCache passes the three queries, in that order, to
 * AsyncQueries.GetFirstWithResults, and removes them from the dependencies it reports. The window
 * and page queries copy the client's query with a thread count from AgentConcurrency.WebRequests.
 * The cursor query keeps its defaults.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.IManageWork;

namespace UniversalMigrator.Common.IManageWork.Caching;

public class DocumentFolderApiCache : ApiCache<string, DocumentFolderJson>
{
    public required CursorDocumentFolderApiQuery Query1 { protected get; init; }
    public required WindowDocumentFolderApiQuery Query2 { protected get; init; }
    public required PageDocumentFolderApiQuery Query3 { protected get; init; }

    /// <summary>
    /// Except takes the three query instances out of the base dependency list. They are then not
    /// reported as dependencies of this cache, even though it reads from them.
    /// </summary>
    public override IEnumerable<IAsyncInitializer> GetDependencies() => base.GetDependencies().Except([Query1, Query2, Query3]);
    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library)
    {
        return AsyncQueries.GetFirstWithResults([Query1, Query2, Query3]);
    }
}

public class CursorDocumentFolderApiQuery : ApiQuery<DocumentFolderJson>
{
    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
    {
        return ApiClient.DocumentFolder.CursorQuery(User.Customer_Id, Library.Id);
    }
}

public class WindowDocumentFolderApiQuery : ApiQuery<DocumentFolderJson>
{
    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
    {
        // The with expression returns a copy of the client's query with Threads replaced, and
        // leaves the original query object as it was.
        return ApiClient.DocumentFolder.WindowQuery(User.Customer_Id, Library.Id) with
        {
            Threads = AgentConcurrency.WebRequests,
        };
    }
}

public class PageDocumentFolderApiQuery : ApiQuery<DocumentFolderJson>
{
    protected override IAsyncEnumerable<DocumentFolderJson> GetValuesAsync(ApiClient ApiClient, UserJson User, LibraryJson Library, CancellationToken Token)
    {
        return ApiClient.DocumentFolder.SearchQuery(User.Customer_Id, Library.Id) with
        {
            Threads = AgentConcurrency.WebRequests,
            Suffix = Search.WildCard,
        };
    }
}
