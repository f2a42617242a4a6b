/*
 * Walks every cached matter's document tree and yields one context per root folder, subfolder,
 * document and version, plus an error-carrying context for each API call. It starts one
 * root-folder enumeration per matter and merges the pending enumerations under a concurrency
 * limit. Each yielded folder queues an enumeration of its subfolders and, if documents are
 * included, of its documents. Each yielded document queues an enumeration of its versions when
 * versions are included. Every context is derived from a single root context with `with`, so it
 * carries its matter, folder, path and parent content forward.
 */
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZenleVik.Agents;
using UniversalMigrator.Connectivity.ZenleVik;

namespace UniversalMigrator.Extract.ZenleVik.Agents;

/// <summary>
/// Extracts matter documents by walking each matter's folder tree via
/// <see cref="ApiClient.FolderFolder"/> + <see cref="ApiClient.FolderDocument"/>, and the versions
/// of each document via <see cref="ApiClient.DocumentVersion"/>.
/// </summary>
internal class DocumentFileAgent : Agent<DocumentFileContext, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public required MatterApiCache Matters { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext)
    {
        yield break;
    }

    protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // Without a default client, a default user or a user id, the extract yields nothing at
        // all.
        if (ApiClients.DefaultClient is not ApiClient Api
            || ApiClients.DefaultUser is not UserJson User
            || (long?)User.Id is not long UserId)
        {
            yield break;
        }

        // Empty paths and null content mark the top of the tree; every later context is a `with`
        // copy of this one.
        DocumentFileContext Root = new(Api) { ApiClient = Api, UserId = UserId, User = User, Content = null, Parent = null, Matter = null, FolderPath = [], ObjectPath = [], Folder = null, Document = null, Version = null };

        // Seeding holds one root-folder enumeration per matter in the cache, so an empty cache
        // yields nothing.
        ConcurrentStack<IAsyncEnumerable<DocumentFileContext>> WorkQueue =
        [
            .. Matters.Values.Select(x => ExtractRootFolderAsync(Root, x, Token))
        ];

        // Items handled inside the merge add more enumerations, so the loop runs the merge again
        // for as long as any remain.
        while (WorkQueue.Any())
        {
            await foreach (DocumentFileContext Item in WorkQueue
                .GetConsumingEnumerable()
                .MergeAsync(() => AgentConcurrency.WebRequests)
                .WhereIsNotNull()
                .ConfigureAwait(false))
            {
                // Each item is yielded before its child enumerations are queued, so a parent
                // reaches the consumer before its children.
                yield return Item;

                // The content type decides the expansion: folders expand into subfolders and
                // documents, documents into versions, and error contexts and versions are leaves.
                switch (Item.Content)
                {
                    case DocumentFolderJson Folder:
                        WorkQueue.Add(ExtractDocumentFoldersAsync(Item, Folder, Token));

                        if (Include_DocumentFile.IsEnabled())
                        {
                            WorkQueue.Add(ExtractDocumentFilesAsync(Item, Folder, Token));
                        }
                        break;

                    case DocumentFileJson Document:
                        if (Include_DocumentFileVersion.IsEnabled())
                        {
                            WorkQueue.Add(ExtractDocumentVersionsAsync(Item, Document, Token));
                        }
                        break;

                    case Exception:
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Seeds the extract for one matter by reading its root folder via
    /// <see cref="MatterFolderEndpoint.SelectMatterRootAsync"/>.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractRootFolderAsync(DocumentFileContext Context, MatterJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        List<DocumentFolderJson> Roots = [];
        Exception? Exception = null;

        try
        {
            // Each request runs through the shared HTTP queue. A null or non-folder result adds no
            // root, which leaves only the error context.
            if (await ((Action_Queue)Concurrent_Http_Requests).InvokeAsync(() => Context.ApiClient.MatterFolder(Input.Id)
                .SelectMatterRootAsync(null, Token))
                .ConfigureAwait(false) is DocumentFolderJson Node)
            {
                Roots.Add(Node);
            }
        }
        catch (Exception ex)
        {
            ex.Ignore();
            // The exception is stored rather than rethrown because C# forbids yield return inside
            // a try block that has a catch clause. It is reported after the try block ends.
            Exception = ex;
        }

        // The error context is yielded even when the call succeeded, in which case it carries a
        // null exception.
        yield return Context.WithError(Exception);

        foreach (DocumentFolderJson Root in Roots)
        {
            // A root folder gets a copy of the current path but adds no name to it, so its direct
            // subfolders' paths start at their own names.
            yield return Context with { Matter = Input, Folder = Root, Content = Root, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(Root), FolderPath = [.. Context.FolderPath] };
        }
    }

    private async IAsyncEnumerable<DocumentFileContext> ExtractDocumentFoldersAsync(DocumentFileContext Context, DocumentFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        List<DocumentFolderJson> Items = [];
        Exception? Exception = null;

        try
        {
            Items = await ((Action_Queue)Concurrent_Http_Requests).InvokeAsync(() => Context.ApiClient.FolderFolder(Input.Id)
                .ListAsync(null, Token)
                .ToListAsync(Token))
                .ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            ex.Ignore();
            Exception = ex;
        }

        yield return Context.WithError(Exception);

        foreach (DocumentFolderJson Item in Items)
        {
            // The name falls back to the id when it is blank. For example, an empty name with id
            // 42 gives the segment "42".
            string Name = new[] { Item.Name, $"{Item.Id}" }.WhereIsNotBlank().Coalesce();

            // Folder records the parent folder that was listed, while Content holds the child.
            // FolderPath becomes a new list with the child's name appended, so sibling contexts
            // never share a list.
            yield return Context with { Folder = Input, Content = Item, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(Item), FolderPath = [.. Context.FolderPath, Name] };
        }
    }

    private async IAsyncEnumerable<DocumentFileContext> ExtractDocumentFilesAsync(DocumentFileContext Context, DocumentFolderJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        List<DocumentFileJson> Items = [];
        Exception? Exception = null;

        try
        {
            Items = await ((Action_Queue)Concurrent_Http_Requests).InvokeAsync(() => Context.ApiClient.FolderDocument(Input.Id)
                .ListAsync(null, Token)
                .ToListAsync(Token))
                .ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            ex.Ignore();
            Exception = ex;
        }

        yield return Context.WithError(Exception);

        foreach (DocumentFileJson Item in Items)
        {
            // Documents keep their folder's path unchanged and set Document, so version contexts
            // below them can reach it.
            yield return Context with { Folder = Input, Document = Item, Content = Item, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(Item), FolderPath = [.. Context.FolderPath] };
        }
    }

    private async IAsyncEnumerable<DocumentFileContext> ExtractDocumentVersionsAsync(DocumentFileContext Context, DocumentFileJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        List<DocumentVersionJson> Versions = [];
        Exception? Exception = null;

        try
        {
            Versions = await ((Action_Queue)Concurrent_Http_Requests).InvokeAsync(() => Context.ApiClient.DocumentVersion(Input.Id)
                .ListAsync(null, Token)
                .ToListAsync(Token))
                .ConfigureAwait(false);
            // Filtering happens inside the try block, so a failure in the filter is reported the
            // same way as a failed request and yields no versions.
            Versions = Include_DocumentFileVersion.Filter(Versions).ToList();
        }
        catch (Exception ex)
        {
            ex.Ignore();
            Exception = ex;
        }

        yield return Context.WithError(Exception);

        foreach (DocumentVersionJson Version in Versions)
        {
            // Versions are leaves: the main loop queues nothing further for them.
            yield return Context with { Document = Input, Version = Version, Content = Version, Parent = Context.Content, ObjectPath = Context.ObjectPath.Add(Version), FolderPath = [.. Context.FolderPath] };
        }
    }
}
