/*
 * Downloads the file behind each document record from the Cache query, with concurrency capped at
 * the shared web-request limit. A failed download becomes that item's only output, and a
 * successful one yields nothing.
 */
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LegalServer;
using UniversalMigrator.Storage;
using UniversalMigrator.Common.LegalServer.Agents;

namespace UniversalMigrator.Extract.LegalServer.Agents;


internal class DocumentFileAgent : Agent<DocumentFileJson, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }

    public required Include_DocumentFileNote Include_DocumentFileNote
    {
        protected get;
        init;
    }

    public required Include_DocumentFileVersion_Latest Include_DocumentFileVersion_Latest
    {
        protected get;
        init;
    }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    {
        protected get;
        init;
    }

    public required DocumentFileApiQuery Cache
    {
        protected get;
        init;
    }

    protected override int? Maximum_Concurrent_Items()
    {
        return AgentConcurrency.WebRequests;
    }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(DocumentFileJson Input, AgentContext InputContext)
    {
        // The using block disposes the download task on both paths, including after the early
        // yield break.
        using (var task = InputContext.ApiClient.DocumentFile.DownloadAsync(Input.Download_Url))
        {
            // A non-null result is yielded as this item's output and ends the item, while null
            // lets the method finish without output.
            var exception = (await task.WaitSafelyAsync());
            if (exception != null)
            {
                yield return exception;
                yield break;
            }
        }
    }

    protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync(CancellationToken Token)
    {
        // The injected Cache query is itself the stream of records to process.
        return Cache;
    }

  }
