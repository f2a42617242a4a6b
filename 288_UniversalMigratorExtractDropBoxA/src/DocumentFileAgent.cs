using System.Collections.Concurrent;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.DropBox;
using UniversalMigrator.Connectivity.DropBox;

namespace UniversalMigrator.Extract.DropBox.Agents;

internal class DocumentFileAgent : Agent<DocumentFileAgentContext, Include_Any>
{
    #region Properties

    public required Include_DocumentFolder Include_DocumentFolder
    {
        protected get;
        init;
    }

    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }

    public required Include_DocumentFileVersion Include_DocumentFileVersion
    {
        protected get;
        init;
    }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath
    {
        protected get;
        init;
    }

    #endregion

    #region Methods

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileAgentContext Group, QueryExtractorInputContext InputContext)
    {
        // A context without a client cannot produce records, so this fails fast before anything is
        // yielded.
        var apiClient = Group.ApiClient ?? throw new ResultException(Defaults.Errors with { Message = $"{nameof(Group.ApiClient)} must have a value", Source = $"{nameof(ConvertItemAsync)}({nameof(Group)})" });

        // Document
        if (Group.Content is VersionJson version)
            yield return version
                .WithExtractInfo()
                .WithApiClient(apiClient)
                .WithProperty(nameof(version.Path_Lower), version.Path_Lower)
                .WithProperties(version.Visibility)
                .WithProperty(nameof(version.Version_Upload_Time), ((version.Client_Modified > version.Server_Modified) ? version.Client_Modified : version.Server_Modified) ?? version.Original.Client_Modified ?? version.Original.Server_Modified)
                .WithIncludes(this.Include_DocumentFile, version.Original)
                .WithIncludes(this.Include_DocumentFileVersion, version)
                .WithIncludes(this.Include_DocumentContent_CachePath, version, () =>
                {
                    // The download is deferred until the include is read, and it fetches the exact
                    // revision by Rev instead of the latest one.
                    return apiClient.Blobs.DownloadAsync(version.Path_Lower, version.Rev, default);
                });
    }

    protected override async IAsyncEnumerable<DocumentFileAgentContext> GetItemsAsync(CancellationToken Token)
    {
        // Setup
        var apiClient = this.ApiClients.DefaultClient;
        if (apiClient is null)
            yield break;

        // The cast yields null when the signed-in user is not an admin, and in that case the
        // client keeps its default user and root.
        var user = await apiClient.Users.GetCurrentUserAsync(Token) as CurrentAdminJson;
        if (user is not null)
            apiClient = apiClient.WithUser(user)?.WithRoot(user?.Root_Folder_Id) ?? apiClient;

        var root = new DocumentFileAgentContext(apiClient)
        {
            ApiClient = apiClient,
            Content = null
        };

        // Query
        ConcurrentStack<IAsyncEnumerable<DocumentFileAgentContext>> pathsStack = [ExtractRecursiveAsync(root, Token)];

        // The outer loop re-checks the stack after each merged pass, so enumerables pushed onto
        // the stack while a pass is running are drained by a later pass.
        while (pathsStack.Any())
        {
            // Sources are merged with at most AgentConcurrency.WebRequests running at once, and
            // null results are dropped before they are yielded.
            await foreach (var result in pathsStack.GetConsumingEnumerable().MergeAsync(() => AgentConcurrency.WebRequests).WhereIsNotNull())
                yield return result;
        }

        // Teardown
        pathsStack = null;
    }

    private async IAsyncEnumerable<DocumentFileAgentContext> ExtractRecursiveAsync(DocumentFileAgentContext Context, CancellationToken Token)
    {
        var request = new ListFolderRequest()
        {
            Recursive = true,
            Include_Deleted = false
        };

        // A single recursive listing returns every nested folder and file, so this path needs no
        // per-folder recursion.
        await foreach (var result in Context.ApiClient!.Folders.GetQueryAsync(request))
            yield return Context with { Content = result };
    }

    private IAsyncEnumerable<DocumentFileAgentContext> ExtractRootFolderAsync(DocumentFileAgentContext Context, CancellationToken Token)
    {
        var request = new ListFolderRequest()
        {
            Recursive = false,
            Include_Deleted = false
        };

        return ExtractFolderAsync(Context, request, Token);
    }

    private IAsyncEnumerable<DocumentFileAgentContext> ExtractFolderAsync(DocumentFileAgentContext Context, FileSystemEntryJson Folder, CancellationToken Token)
    {
        var request = new ListFolderRequest()
        {
            Recursive = false,
            Include_Deleted = false,
            Path = Folder.Path_Lower.Coalesce()
        };

        return ExtractFolderAsync(Context, request, Token);
    }

    private async IAsyncEnumerable<DocumentFileAgentContext> ExtractFolderAsync(DocumentFileAgentContext Context, ListFolderRequest Request, CancellationToken Token)
    {
        List<FileSystemEntryJson> results = [];
        Exception? exception = null;

        try
        {
            results = await Context.ApiClient!.Folders.GetQueryAsync(Request).ToListAsync(Token);
        }
        catch (Exception ex)
        {
            // The listing failure is captured here instead of rethrown, so one unreadable folder
            // does not end the whole enumeration.
            ex.Ignore();
            exception = ex;
        }

        // The error context is yielded first, even when the exception is null, and the entries
        // follow. A failed listing yields only this context.
        yield return Context.WithError(exception);

        foreach (var result in results)
            yield return Context with { Content = result };
    }
    #endregion
}
