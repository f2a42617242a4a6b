/*
 * Connects to an Egnyte domain, either from direct options or from an OAuth envelope, then lists
 * folders and files and downloads file bytes into memory. ConnectAsync only stores the options and
 * clears the cached client. GetClient then builds one EgnyteMigratorClient on first use, from
 * those options and the injected or a new HttpClient. Every query method returns null or an empty
 * list while no options are set. RetrieveFileByPathAsync resolves a path to a descriptor first,
 * then downloads by that descriptor's id. DisposeAsync releases the cached client.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using UniversalMigrator.Connectivity.Egnyte;
using UniversalMigrator.Framework;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Egnyte;

/// <summary>
/// Enumerates Egnyte folder files and yields bytes for cross-adapter migration.
/// </summary>
public sealed class EgnyteSourceAdapter : IAdapter, IAsyncDisposable
{
    /// <summary>Machine-readable adapter id.</summary>
    public string Id => "source-egnyte";

    /// <inheritdoc />
    public override string ToString()
    {
        // Parses the fixed Id into parts and uses the fallback text for any part that comes back
        // null, so the display string is always built from four pieces.
        string fallback = StringTable.AdapterIdPartFallback();
        AdapterIdParts parts = AdapterIdParser.Parse(Id);
        string text = parts.Role ?? fallback;
        string suffix = parts.Suffix ?? fallback;
        return StringTable.DisplayPrefix() + text + StringTable.DisplaySeparator() + suffix;
    }

    /// <summary>Optional HTTP client injected by the host (for tests or advanced callers).</summary>
    public HttpClient? HttpClient { get; set; }

    /// <summary>Options persisted at connect time; null until connected.</summary>
    public EgnyteExtractConnectOptions? ConnectOptions { get; set; }

    /// <summary>
    /// The client is cached after the first GetClient call. It is reset by ConnectAsync and
    /// DisposeAsync, so the next call builds it again from the current ConnectOptions.
    /// </summary>
    private EgnyteMigratorClient? _client;

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    public EgnyteSourceAdapter()
    {
    }

    /// <inheritdoc cref="IAdapter.ExecuteAsync" />
    public async Task ExecuteAsync()
    {
        // No work happens here; listing and downloads run through the query methods below.
        await Task.CompletedTask.ConfigureAwait(false);
    }

    /// <inheritdoc />
    public async ValueTask DisposeAsync()
    {
        if (_client is not null)
        {
            await _client.DisposeAsync().ConfigureAwait(false);
            // Clearing the field makes a second DisposeAsync do nothing. A later GetClient builds
            // a new client instead of reusing the disposed one.
            _client = null;
        }
    }

    /// <summary>
    /// Builds an Egnyte client lazily from <see cref="ConnectOptions"/>.
    /// </summary>
    private EgnyteMigratorClient? GetClient()
    {
        if (ConnectOptions is null)
        {
            return null;
        }

        // HttpClient is read only when the client is first built. Setting it afterwards has no
        // effect until the next connect clears _client.
        _client ??= new EgnyteMigratorClient(ConnectOptions, HttpClient ?? new HttpClient());
        return _client;
    }

    /// <inheritdoc />
    public async Task ConnectAsync(object options, CancellationToken cancellationToken = default)
    {
        // A null argument matches neither case and reaches the default branch, whose message then
        // uses NullTypeName for the type.
        switch (options)
        {
            case EgnyteExtractConnectOptions o:
                ConnectOptions = o;
                _client = null;
                break;
            case AdapterConnectEnvelope env:
                ConnectOptions = MakeOptionsFromEnvelope(env.ProviderData);
                _client = null;
                break;
            default:
                throw new ArgumentException(StringTable.UnsupportedOptionsPart1() + StringTable.UnsupportedOptionsPart2() + StringTable.UnsupportedOptionsPart3() + (options?.GetType().FullName ?? StringTable.NullTypeName()), paramName: StringTable.OptionsParameterName());
        }

        // Connecting does no network I/O, so a bad token or domain only shows up on the first
        // query.
        await Task.CompletedTask.ConfigureAwait(false);
    }

    private static EgnyteExtractConnectOptions MakeOptionsFromEnvelope(EnvelopeProviderData? data)
    {
        // Null provider data also fails this pattern test and throws.
        if (data is not EnvelopeProviderDataOAuth oauth)
        {
            throw new InvalidOperationException(StringTable.NotOAuthPart1() + StringTable.NotOAuthPart2() + StringTable.NotOAuthPart3());
        }

        // Throws when either PrimaryToken or its AccessToken is null.
        string access = oauth.PrimaryToken?.AccessToken
                        ?? throw new InvalidOperationException(StringTable.MissingTokenPart1() + StringTable.MissingTokenPart2());

        // The three keys are tried in order, and the first key present wins even if its value is
        // blank. For example, if the first key maps to " " and the second holds a real domain, " "
        // is taken and the check below throws without trying the second key.
        string? apiDomain = oauth.AdditionalParameters.TryGetValue(StringTable.ApiDomainKey1(), out string? p)
            ? p
            : oauth.AdditionalParameters.TryGetValue(StringTable.ApiDomainKey2(), out string? s)
                ? s
                : oauth.AdditionalParameters.TryGetValue(StringTable.ApiDomainKey3(), out string? ep) ? ep : null;

        if (string.IsNullOrWhiteSpace(apiDomain))
        {
            throw new InvalidOperationException(StringTable.MissingDomainPart1() + StringTable.MissingDomainPart2() + StringTable.MissingDomainPart3() + StringTable.MissingDomainPart4());
        }

        return new EgnyteExtractConnectOptions(apiDomain, access);
    }

    /// <inheritdoc />
    public async ValueTask<AdapterDirectoryNode?> GetRootDirectoryAsync(CancellationToken cancellationToken = default)
    {
        EgnyteMigratorClient? client = GetClient();
        if (client is null)
        {
            return null;
        }

        // The root node is returned only when the metadata has a non-blank FolderId; otherwise the
        // caller gets null.
        EgnyteSdk.Models.File.FileResponse? meta = await client.GetFolderMetadataAsync(StringTable.RootPath(), cancellationToken).ConfigureAwait(false);
        return string.IsNullOrWhiteSpace(meta.FolderId)
            ? null
            : new AdapterDirectoryNode(StringTable.RootNodeName(), StringTable.RootNodePath(), 0, 0, StringTable.RootNodeType(), meta.FolderId, StringTable.RootNodeDetail());
    }

    /// <inheritdoc />
    public async ValueTask<AdapterDirectoryNode?> GetAdapterDirectoryFromPathAsync(string path, CancellationToken cancellationToken = default)
    {
        EgnyteMigratorClient? client = GetClient();
        if (client is null)
        {
            return null;
        }

        EgnyteSdk.Models.File.FileResponse? meta = await client.GetFolderMetadataAsync(path, cancellationToken).ConfigureAwait(false);
        // The node name is the last segment after splitting the path on FolderPathSeparator, so a
        // path that ends with the separator yields an empty name.
        return string.IsNullOrWhiteSpace(meta.FolderId)
            ? null
            : new AdapterDirectoryNode(path.Split(StringTable.FolderPathSeparator())[^1], path, 0, 0, StringTable.FolderNodeType(), meta.FolderId, StringTable.FolderNodeDetail());
    }

    /// <inheritdoc />
    public async ValueTask<IEnumerable<AdapterDirectoryNode>> GetTreeAtAdapterDirectoryAsync(AdapterDirectoryNode? path, CancellationToken cancellationToken = default)
    {
        EgnyteMigratorClient? client = GetClient();
        if (client is null || path is null)
        {
            return [];
        }

        // A node without EgnyteRelativePath is listed at DefaultTreePath instead.
        string resourcePath = path.EgnyteRelativePath ?? StringTable.DefaultTreePath();
        FileOrFolderEntry[] items = await client.ListFolderItemsAsync(resourcePath, cancellationToken).ConfigureAwait(false);
        List<AdapterDirectoryNode> results = [];
        foreach (FileOrFolderEntry item in items)
        {
            // Each child's relative path is the fixed prefix plus its name, not the parent's path
            // plus the name.
            string rel = StringTable.ChildPathPrefix() + item.Name;
            // Folders and files get different type and detail strings, and both keep the Egnyte
            // item id for later lookups.
            results.Add(item.IsFolder
                ? new AdapterDirectoryNode(item.Name, rel, 0, 0, StringTable.ChildFolderType(), item.Id, StringTable.ChildFolderDetail())
                : new AdapterDirectoryNode(item.Name, rel, 0, 0, StringTable.ChildFileType(), item.Id, StringTable.ChildFileDetail()));
        }

        return results;
    }

    /// <inheritdoc />
    public async ValueTask<IEnumerable<FileDescriptor>> GetFileDescriptorsAtAdapterDirectoryAsync(AdapterDirectoryNode? path, CancellationToken cancellationToken = default)
    {
        EgnyteMigratorClient? client = GetClient();
        if (client is null || path is null)
        {
            return [];
        }

        string resourcePath = path.EgnyteRelativePath ?? StringTable.DefaultFilesPath();
        FileOrFolderEntry[] items = await client.ListFolderItemsAsync(resourcePath, cancellationToken).ConfigureAwait(false);
        List<FileDescriptor> files = [];
        // Makes the same listing call as GetTreeAtAdapterDirectoryAsync, but drops folders so only
        // files become descriptors.
        foreach (FileOrFolderEntry item in items.Where(static i => !i.IsFolder))
        {
            files.Add(new FileDescriptor(item.Id, item.Name, StringTable.ListedFileSource()));
        }

        return files;
    }

    /// <inheritdoc />
    public async ValueTask<FileDescriptor?> GetFileDescriptorFromAdapterPathAsync(string path, CancellationToken cancellationToken = default)
    {
        EgnyteMigratorClient? client = GetClient();
        if (client is null)
        {
            return null;
        }

        EgnyteSdk.Models.File.FileResponse meta = await client.GetFileMetadataAsync(path, cancellationToken).ConfigureAwait(false);
        // The descriptor id falls back to the path when the metadata has no FileId. The name is
        // the path's last segment.
        return meta is null ? null : new FileDescriptor(meta.FileId ?? path, path.Split(StringTable.FilePathSeparator())[^1], StringTable.PathFileSource());
    }

    /// <inheritdoc />
    public async Task<RetrieveFileResult?> RetrieveFileAsync(string id, CancellationToken cancellationToken = default)
    {
        EgnyteMigratorClient? client = GetClient();
        if (client is null)
        {
            return null;
        }

        // The whole file is buffered in memory. The result takes ownership of this stream through
        // AddDisposable below.
        MemoryStream ms = new();
        await using Stream stream = await client.DownloadFileAsync(id, cancellationToken).ConfigureAwait(false);
        await using (stream.ConfigureAwait(false))
        {
            // Copies the full download before returning, so the Egnyte stream can be closed here.
            await stream.CopyToAsync(ms, cancellationToken).ConfigureAwait(false);
        }

        ms.SetLength(ms.Position);
        // Rewinds so the consumer reads from the first byte; left at the end, a read would return
        // nothing.
        ms.Position = 0;
        // The name is the id's last segment. An id with no separator becomes the name as a whole.
        string name = id.Split(StringTable.DownloadPathSeparator())[^1];
        // Path.GetExtension keeps the dot, so "report.pdf" gives ".pdf". A name with no extension
        // gets DefaultExtension.
        string extension = Path.GetExtension(name) is { Length: > 0 } x ? x : StringTable.DefaultExtension();
        RetrieveFileResult result = new(ms.Length, name, extension, StringTable.DownloadContentType(), ms);
        result.AddDisposable(ms);
        return result;
    }

    /// <inheritdoc />
    public async Task<RetrieveFileResult?> RetrieveFileByPathAsync(AdapterDirectoryNode? parent, string path, CancellationToken cancellationToken = default)
    {
        // Returns null when the adapter is not connected or the file metadata is null; otherwise
        // it downloads by the descriptor id.
        FileDescriptor? fd = await GetFileDescriptorFromAdapterPathAsync(path, cancellationToken).ConfigureAwait(false);
        return fd is null ? null : await RetrieveFileAsync(fd.Id, cancellationToken).ConfigureAwait(false);
    }
}
