using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePeer;
using UniversalMigrator.Common.CasePeer.Agents;
using UniversalMigrator.Connectivity.CasePeer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePeer.Agents;

/// <summary>
///     Extract CasePeer matter document folders and files from the API as traversed from the nested API tree.
/// </summary>
/// <remarks>
///     This agent extracts folders and documents from nested API tree structure.
/// </remarks>
internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required CaseApiCache Cases { protected get; init; }

    /// <summary>
    ///     Dependency provided by the CLI composition root.
    /// </summary>
    public required Filter_Ids_FromCsv<MatterPacket> Cases_Filter { protected get; init; }

    /// <summary>
    ///     Converts one API traversal node into the polymorphic packet variants stored in MigrationDbContext.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentTreeContext Input,
        QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        // Content types not matched below, including the case roots, produce no output.
        IAsyncEnumerable<object> Result = AsyncEnumerable.Empty<object>();

        switch (Input.Content)
        {
            case CaseDocumentFolderJson ContentAsCaseDocumentFolderJson:
                Result = ConvertItemAsync(ContentAsCaseDocumentFolderJson, Input, InputContext);
                break;
            case CaseDocumentFileJson ContentAsCaseDocumentFileJson:
                Result = ConvertItemAsync(ContentAsCaseDocumentFileJson, Input, InputContext);
                break;
            case CaseDocumentFileVersionJson ContentAsCaseDocumentFileVersionJson:
                Result = ConvertItemAsync(ContentAsCaseDocumentFileVersionJson, Input, InputContext);
                break;
            // Errors captured during traversal are passed through as items instead of being
            // thrown.
            case Exception ContentAsException:
                Result = ConvertItemToExceptionAsync(ContentAsException, Input, InputContext);
                break;
        }

        return Result;
    }

    /// <summary>
    ///     Emits a folder row for one case document folder.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertItemAsync(CaseDocumentFolderJson Input,
        DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        if (Include_DocumentFolder.IsEnabled())
        {
            Frame<DocumentFolderPacket> Item = new();
            var id = GetCaseDocumentFolderId(Input.Id);
            Item.Original.Id = id;
            Item.Original.Folder.RelativePath = GetFolderRelativePath(Context.FolderPath);
            // The folder's parent is always recorded as the matter, whatever folder it is nested
            // in; the nesting is kept in the relative path instead.
            Item.Original.Parent = PolymorphicIds.From(GetCaseId(Input.Relationships?.Case?.Data?.Id),
                MigrationDbContextTables.MatterPacket);
            Item.Source.Content = Serialize(Input);
            Item.Source.View_Url = GetViewUrl(Input);
            yield return Item.WithMeta(Input).Create();
        }
    }

    /// <summary>
    ///     Builds a stable folder-path key from the machine-readable document folder names in traversal order.
    /// </summary>
    private static string GetFolderRelativePath(ImmutableArray<CaseDocumentFolderJson> Input)
    {
        // Names are joined root first, in the order folders were entered during traversal.
        return FolderNames.JoinFolderName(Input.Select(x => x.Attributes?.DocName));
    }

    /// <summary>
    ///     Passes a traversal exception through as an emitted item so one broken node does not abort the traversal.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertItemToExceptionAsync(Exception Input, DocumentTreeContext Context,
        QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    /// <summary>
    ///     Starts recursive matter document tree expansion from the apiclient root client and merges sub-enumerables.
    /// </summary>
    protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync(
        [EnumeratorCancellation] CancellationToken Token)
    {
        ApiClient Client = ApiClients.DefaultClient;
        // Without a default API client nothing is extracted and the sequence ends empty.
        if (Client is null)
        {
            yield break;
        }

        DocumentTreeContext Context = new(Client)
        {
            Content = null,
            Parent = null,
            FolderPath = ImmutableArray<CaseDocumentFolderJson>.Empty,
            ObjectPath = ImmutableArray<object>.Empty,
            Version_DisplayOrder = null,
            Version_Created_At = null,
            Version_Updated_At = null
        };
        var Enumerables = new ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>>
            { ExtractRootAsync(Context, Token) };

        // The outer loop re-checks the stack because the merged enumeration can finish while
        // children pushed during its last items are still waiting; exits only once no
        // sub-enumerable remains.
        while (Enumerables.Any())
        {
            // Consuming from the stack lets children pushed inside this loop join the running
            // merge, so folders, documents and versions are fetched side by side up to the
            // concurrency limit, falling back to the fragile default when no maximum is set.
            await foreach (DocumentTreeContext Item in Enumerables.GetConsumingEnumerable()
                               .MergeAsync(() => Maximum_Concurrent_Items() ?? AgentConcurrency.Fragile)
                               .WhereIsNotNull().DefaultAwait())
            {
                // Each item is yielded before its children are queued, so a parent always reaches
                // the caller ahead of anything found beneath it.
                yield return Item;

                switch (Item.Content)
                {
                    case CaseJson ContentAsCaseJson:
                    {
                        // Folders are walked when folder or file output is on (documents inside them
                        // are reached either way), documents listed only when file output is on.
                        bool Include_Children = Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled();
                        if (Include_Children)
                        {
                            Enumerables.Add(ExtractFolderItemsAsync(Item, ContentAsCaseJson, Token));
                        }

                        if (Include_Children && Include_DocumentFile.IsEnabled())
                        {
                            Enumerables.Add(ExtractDocumentItemsAsync(Item, ContentAsCaseJson, Token));
                        }

                        break;
                    }
                    case CaseDocumentFolderJson ContentAsCaseDocumentFolderJson:
                    {
                        bool Include_Children = Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled();
                        if (Include_Children)
                        {
                            Enumerables.Add(ExtractFolderItemsAsync(Item, ContentAsCaseDocumentFolderJson, Token));
                        }

                        if (Include_Children && Include_DocumentFile.IsEnabled())
                        {
                            Enumerables.Add(ExtractDocumentItemsAsync(Item, ContentAsCaseDocumentFolderJson, Token));
                        }

                        break;
                    }
                    case CaseDocumentFileJson ContentAsCaseDocumentFileJson:
                    {
                        // Versions are fetched only when historical versions are included and the
                        // document lists at least one version reference, which avoids a request
                        // for documents with no history.
                        if (Include_DocumentFileVersion.Includes_Historical() &&
                            (ContentAsCaseDocumentFileJson.Relationships?.Versions?.Data ??
                             ImmutableArray<IdReferenceJson<string>>.Empty).Any())
                        {
                            Enumerables.Add(ExtractVersionItemsAsync(Item, ContentAsCaseDocumentFileJson, Token));
                        }

                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    ///     Yields one context per included matter as the roots of the document tree.
    /// </summary>
    private async IAsyncEnumerable<DocumentTreeContext> ExtractRootAsync(DocumentTreeContext Context,
        [EnumeratorCancellation] CancellationToken Token)
    {
        // Only matters whose ids pass the CSV filter become roots; each root starts its object
        // path with the matter itself and keeps the matter as Parent for everything below.
        foreach (CaseJson Input in Cases.Values.Where(x => Cases_Filter.IsIdIncluded(GetCaseId(x.Id))))
        {
            DocumentTreeContext Context_Relative = Context with { Content = Input, Parent = Input };
            {
                Context_Relative = Context_Relative with { ObjectPath = Context_Relative.ObjectPath.Add(Input) };
            }
            yield return Context_Relative;
        }
    }

    private IAsyncEnumerable<DocumentTreeContext> ExtractFolderItemsAsync(DocumentTreeContext Context,
        CaseDocumentFolderJson Input, CancellationToken Token)
    {
        ArgRequest ItemListRequest = ArgRequests.FolderId_Is(Input.Id);
        return ExtractFolderItemsAsync(Context, ItemListRequest, Token);
    }

    /// <summary>
    ///     Lists the root folders of one matter so the tree continues one level down.
    /// </summary>
    private IAsyncEnumerable<DocumentTreeContext> ExtractFolderItemsAsync(DocumentTreeContext Context,
        CaseJson Input, CancellationToken Token)
    {
        // Root folders are those with no parent folder within this matter; the same filter is used
        // for root documents.
        ArgRequest ItemListRequest =
            ArgRequests.And(ArgRequests.FolderId_IsNull(), ArgRequests.CaseId_Is(Input.Id));
        return ExtractFolderItemsAsync(Context, ItemListRequest, Token);
    }

    /// <summary>
    ///     Loads the document folders matching one request and emits each as a child context with its folder path
    ///     extended.
    /// </summary>
    private async IAsyncEnumerable<DocumentTreeContext> ExtractFolderItemsAsync(DocumentTreeContext Context,
        ArgRequest Input, [EnumeratorCancellation] CancellationToken Token)
    {
        var Input_Exception = default(Exception);
        var Input_Data = new List<CaseDocumentFolderJson>();
        try
        {
            Input_Data = await Context.ApiClient.CaseDocumentFolder.GetQuery(Input).ToListAsync(Token).DefaultAwait();
        }
        catch (Exception _Input_Exception)
        {
            _Input_Exception.Ignore();
            Input_Exception = _Input_Exception;
        }

        // Emitted even on success; a null error is expected to be dropped by the null filter in
        // the merge, while a failed lookup becomes an error item and the walk goes on with an
        // empty child list.
        yield return Context.WithError(Input_Exception);

        // After a failure the list stays empty, so no children are emitted for this request.
        foreach (CaseDocumentFolderJson Item in Input_Data)
        {
            DocumentTreeContext Context_Relative = Context with
                { Content = Item, ObjectPath = Context.ObjectPath.Add(Item) };
            {
                // The folder path grows only when descending into folders, so documents and
                // versions keep the path of the folder that holds them.
                Context_Relative = Context_Relative with { FolderPath = Context.FolderPath.Add(Item) };
            }
            yield return Context_Relative;
        }
    }

    /// <summary>
    ///     Lists the documents owned by one matter folder so the extractor can emit file and revision rows.
    /// </summary>
    private IAsyncEnumerable<DocumentTreeContext> ExtractDocumentItemsAsync(DocumentTreeContext Context,
        CaseDocumentFolderJson Input, CancellationToken Token)
    {
        ArgRequest ItemListRequest = ArgRequests.FolderId_Is(Input.Id);
        return ExtractDocumentItemsAsync(Context, ItemListRequest, Token);
    }

    /// <summary>
    ///     Lists matter-root documents (those not parented under a document folder), the inverse of the folder-scoped
    ///     enumeration above.
    /// </summary>
    private IAsyncEnumerable<DocumentTreeContext> ExtractDocumentItemsAsync(DocumentTreeContext Context,
        CaseJson Input, CancellationToken Token)
    {
        ArgRequest ItemListRequest =
            ArgRequests.And(ArgRequests.FolderId_IsNull(), ArgRequests.CaseId_Is(Input.Id));
        return ExtractDocumentItemsAsync(Context, ItemListRequest, Token);
    }

    /// <summary>
    ///     Hydrates nested document files for one matter-folder context and emits each returned child for recursive
    ///     processing.
    /// </summary>
    private async IAsyncEnumerable<DocumentTreeContext> ExtractDocumentItemsAsync(DocumentTreeContext Context,
        ArgRequest Input, [EnumeratorCancellation] CancellationToken Token)
    {
        var Input_Exception = default(Exception);
        var Input_Data = new List<CaseDocumentFileJson>();
        try
        {
            Input_Data = await Context.ApiClient.CaseDocumentFile.GetQuery(Input).ToListAsync(Token).DefaultAwait();
        }
        catch (Exception _Input_Exception)
        {
            _Input_Exception.Ignore();
            Input_Exception = _Input_Exception;
        }

        // As with folders, a failed document lookup yields an error item and no documents instead
        // of ending the whole walk.
        yield return Context.WithError(Input_Exception);
        foreach (CaseDocumentFileJson Item in Input_Data)
        {
            // The current document gets a display order one past its version count; for example
            // three version references give 4, placing it after versions numbered by the count
            // pairing below.
            DocumentTreeContext Context_Relative = Context with
            {
                Content = Item,
                ObjectPath = Context.ObjectPath.Add(Item),
                Version_DisplayOrder = (Item.Relationships?.Versions?.Data?.Length ?? 0) + 1
            };
            yield return Context_Relative;
        }
    }

    /// <summary>
    ///     Loads historical version rows for one current document and emits them as child contexts so the connector can
    ///     capture each revision as its own authored row.
    /// </summary>
    private async IAsyncEnumerable<DocumentTreeContext> ExtractVersionItemsAsync(DocumentTreeContext Context,
        CaseDocumentFileJson Input, [EnumeratorCancellation] CancellationToken Token)
    {
        var Result_Exception = default(Exception);
        var Result_Data = new List<(int Count, CaseDocumentFileVersionJson Value)>();
        try
        {
            // The version list is read in full before anything is yielded, so a failure part way
            // through yields no partial versions, only the error.
            Result_Data = (await Context.ApiClient.CaseDocumentFileVersion(Input.Id).GetQuery().ToListAsync(Token)
                .DefaultAwait()).WithCounts().ToList();
        }
        catch (Exception _Input_Exception)
        {
            _Input_Exception.Ignore();
            Result_Exception = _Input_Exception;
        }

        // A failed version lookup yields an error item and leaves the document itself already
        // emitted.
        yield return Context.WithError(Result_Exception);
        foreach ((var Item_Count, CaseDocumentFileVersionJson Item) in Result_Data)
        {
            DocumentTreeContext Context_Relative = Context with
            {
                Content = Item,
                ObjectPath = Context.ObjectPath.Add(Item),
                Version_DisplayOrder = Item_Count
            };
            yield return Context_Relative;
        }
    }
}
