/*
 * Lists a document's file summaries and downloads its content. ListQuery and Download only build
 * query objects. DownloadAsync chooses between a locally created empty file and the download
 * query. DownloadResponseAsync issues the raw GET on the path ending in c.versions through
 * ApiClient.QuickSender and returns the HttpResponseMessage unread. The paging overloads follow
 * the same PageFilter to SkipFilter to offset, limit and total chain as the other list endpoints.
 */
using System;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;

namespace UniversalMigrator.Connectivity.IManageWork;

public class DocumentVersionEndpoint : Endpoint
{
    public DocumentVersionListQuery ListQuery(long CustomerId, string Library, string Id) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Id = Id
    };

    public DocumentVersionItemDownloadQuery Download(long CustomerId, string Library, string Id) => new()
    {
        Endpoint = this,
        CustomerId = CustomerId,
        Library = Library,
        Id = Id,
    };

    public async Task<TemporaryFile> DownloadAsync(long CustomerId, string Library, ProfileSummaryJson Input, CancellationToken Token = default)
    {
        TemporaryFile? result = null;
        // A zero Size skips the network entirely: a new temporary file is created and written with
        // zero bytes, so callers still get a real path. Any other Size, including a negative one,
        // goes through the download query for Input.Id.
        if (Input.Size == 0)
        {
            result = TemporaryFile.Create();
            File.WriteAllBytes(result.FullPath, []);
        }
        else result = await Download(CustomerId, Library, Input.Id).DownloadAsync(Token).DefaultAwait();

        return result;
    }

    internal Task<ImmutableArray<DocumentFileSummaryJson>> GetPageAsync(long CustomerId, string Library, string Id, PageFilter Filter, CancellationToken Token)
#pragma warning disable CA2012 // Use ValueTasks correctly.
        => GetPageAsync(CustomerId, Library, Id, Filter.ToSkipFilter(), Token);
#pragma warning restore CA2012 // Use ValueTasks correctly.

    internal Task<ImmutableArray<DocumentFileSummaryJson>> GetPageAsync(long CustomerId, string Library, string Id, SkipFilter Filter, CancellationToken Token)
    {
        var data = new (string, string)[]
        {
            (ArgRequests.OFFSET, ArgRequests.GetOffset(Filter.Skip)),
            (ArgRequests.LIMIT, ArgRequests.GetLimit(Filter.Take)),
            (ArgRequests.TOTAL, Total(Filter.Skip))
        };
        return GetListAsync<DocumentFileSummaryJson>(ApiClient.DefaultSender, WorkOrWebUri($"{c.customers}/{CustomerId}/{c.libraries}/{Library}/{c.documents}/{Id}/{c.files}", data), Token);
    }

    /// <summary>
    /// The response is returned without its body being read, so the caller owns it and is
    /// responsible for its lifetime.
    /// </summary>
    internal Task<HttpResponseMessage> DownloadResponseAsync(DocumentVersionItemDownloadQuery Input, CancellationToken Token)
    {
        var TheUrl = WorkOrWebUri($"{c.customers}/{Input.CustomerId}/{c.libraries}/{Input.Library}/{c.documents}/{Input.Id}/{c.versions}");
        var ByteSender = ApiClient.QuickSender;
        return GetResponseAsync(ByteSender, TheUrl, Token);
    }
}
