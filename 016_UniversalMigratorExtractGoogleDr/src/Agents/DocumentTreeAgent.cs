/*
 * Walks a Google Drive tree from a set of cached root contexts and turns what it finds into
 * migration packets. GetItemsAsync keeps a concurrent stack of async job streams, merges them,
 * drops files and permissions whose id it has already seen, yields each new context and pushes
 * follow-up jobs. The follow-up jobs are child listings for search criteria, drives and folders,
 * version listings for files, and permission expansions for entries and versions. ConvertItemAsync
 * then dispatches on each context's content to build user packets and file version packets,
 * downloading version content to a cache path. API failures are attached to contexts with
 * WithError rather than thrown, so one failing folder does not stop the walk.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Google;
using UniversalMigrator.Connectivity.Google.Endpoints;
using UniversalMigrator.Storage;
using Task = System.Threading.Tasks.Task;

namespace UniversalMigrator.Extract.GoogleDrive.Agents;

internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    public required Include_User Include_User { get; init; }
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    public required DocumentContextApiCache RootCaches { protected get; init; }
    public required Include_DocumentShortcut Include_DocumentShortcut { protected get; init; }

    /// <summary>
    /// Content types not matched by any case here, such as search criteria or drives, produce no
    /// output from this method.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentTreeContext Input, QueryExtractorInputContext InputContext)
        => Input.Content switch
        {
            PermissionJson x => ConvertItemAsync(x, Input, InputContext),
            DriveEntryJson x => ConvertItemAsync(x, Input, InputContext),
            DriveVersionJson x => ConvertItemAsync(x, Input, InputContext),
            Exception x => ConvertItemToExceptionAsync(x, Input, InputContext),
            _ => AsyncEnumerable.Empty<object>(),
        };

    protected async IAsyncEnumerable<object> ConvertItemAsync(PermissionJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        // The permission id, not the email, identifies the user packet, so the same person reached
        // through different permissions can yield separate ids.
        var id = AgentHelpers.GetPermissionId(Input.Id);

        if (Include_User.IsEnabled())
        {
            string? FirstName = null, MiddleName = null, LastName = null;
            // The display name is split into parts here; parts it cannot fill are left blank, and
            // full name and email fall back to empty strings.
            UserPacket.ParseName(Input.DisplayName, out FirstName, out MiddleName, out LastName);

            // A null Deleted flag counts as active; only an explicit true marks the user as
            // deleted.
            yield return new Frame<UserPacket>()
            {
                Original =
                {
                    Status = Input.Deleted.GetValueOrDefault() ? PacketStatus.Deleted : PacketStatus.Active,
                    Id = id,
                    FullName = Input.DisplayName ?? string.Empty,
                    FirstName = FirstName,
                    MiddleName = MiddleName,
                    LastName = LastName,
                    Email = Input.EmailAddress ?? string.Empty,
                },
            }.CreateIfValid();
        }
    }

    protected async IAsyncEnumerable<object> ConvertItemAsync(DriveVersionJson Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        // Both ids come from the file held in the context rather than from the version itself; the
        // version id combines the file id with the revision id.
        var FileId = AgentHelpers.GetDriveEntryId(Context.File?.Id);
        var VersionId = AgentHelpers.GetDriveVersionId(Context.File?.Id, Input.Id);

        if (Include_DocumentFileVersion.IsEnabled())
        {
            // When Version_DisplayOrder is null the interpolation yields an empty string, so the
            // file name then holds only the extension.
            var DisplayOrder = $"{Context.Version_DisplayOrder}";

            // An override of "pdf" becomes ".pdf"; a blank override adds no extension, so the
            // stored name has none.
            var FileExtension = Context.File_Override_Extension.IsNotBlank()
                ? $".{Context.File_Override_Extension}"
                : string.Empty;

            // The cache path is "documentContent", then the folderized file id segments, then an
            // aggregate of the revision id and the display order plus extension, for example
            // revision "abc" at order 3 with ".pdf" combines "abc" and "3.pdf".
            var Path = Include_DocumentContent.JoinPath(["documentContent", .. DocumentContentPacket.FolderizeId(FileId), Frame.AggregateId([Input.Id ?? string.Empty, DisplayOrder + FileExtension])]);

            var CreatedAt = Input.ModifiedTime;

            // Pairs the target path with the revision's modified time; the download only happens
            // inside the lambda handed to AcquireAsync, and any failure comes back as a value.
            var PathChanged = new DocumentFileComparer
            {
                FullPath = Path,
                Created_At = CreatedAt,
            };

            // RevisionId is null for the synthetic current version, so the request then targets
            // the file itself; MimeType is set only when an export conversion rule matched the
            // file.
            var Request = new DownloadRequest()
            {
                FileId = Context.File?.Id,
                RevisionId = Context.Version_Override_DownloadId,
                MimeType = Context.Version_Override_MimeType,
            };

            var Error = await PathChanged.AcquireAsync(() => Context.ApiClient.DriveEntryDownload.DownloadAsync(Request, default)).DefaultAwait();

            // Error frames are emitted ahead of the packet, and the version packet is still
            // produced even when the download failed.
            foreach (var x in Frame.FromExceptions(Error, VersionId, MigrationDbContextTables.DocumentFileVersionPacket, null))
                yield return x;

            yield return new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = VersionId,
                    DisplayOrder = Context.Version_DisplayOrder,
                    Content = { FromPath = Path },
                    DocumentFile = { Id = FileId },
                },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
            }.WithMeta(Input).Create();
        }
    }

    protected async IAsyncEnumerable<object> ConvertItemToExceptionAsync(Exception Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        // Exceptions carried in a context are passed on unchanged so the caller can record them.
        yield return Input;
    }

    protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync(CancellationToken Token)
    {
        // Without a default API client the walk yields nothing at all.
        if (ApiClients.DefaultClient is null)
            yield break;

        // These sets live for a single walk, so deduplication spans every concurrent job in it but
        // not separate calls.
        var seenPermission = new HashSet<string>();
        var seenFile = new HashSet<string>();
        // The stack starts with one job that replays the root contexts; every later job is pushed
        // while items are consumed.
        var jobs = new ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>>() { RootCaches.Values.ToAsyncEnumerable() };

        // The outer loop runs again while the stack still holds jobs after a merge pass ends,
        // which picks up jobs pushed too late for the previous pass.
        while (jobs.Any())
        {
            // Concurrency defaults to AgentConcurrency.Fragile when no maximum is configured, and
            // null contexts from the jobs are dropped.
            await foreach (var y in jobs.GetConsumingEnumerable()
                .MergeAsync(() => this.Maximum_Concurrent_Items() ?? AgentConcurrency.Fragile, null)
                .WhereIsNotNull()
                .DefaultAwait())
            {
                var skipIt = false;

                // Non-entry contents pass this test straight away, while a drive entry passes only
                // the first time its id is added; an entry reached through two parents is
                // therefore processed once.
                if (y.Content is not DriveEntryJson driveEntry || seenFile.Add(driveEntry.Id))
                {
                    // A permission whose id was already seen is skipped, so a user who shared many
                    // files yields one permission context.
                    if (y.Content is PermissionJson permission && !seenPermission.Add(permission.Id))
                    {
                        skipIt = true;
                    }
                }
                else
                {
                    skipIt = true;
                }

                if (!skipIt)
                {
                    // The context is yielded before its follow-up jobs are pushed, so a parent
                    // reaches the consumer ahead of its children.
                    yield return y;

                    switch (y.Content)
                    {
                        case SearchCriteria x:
                            {
                                // Listing children is only worthwhile when files or folders are
                                // being extracted.
                                if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
                                {
                                    jobs.Push(ExtractChildrenAsync(x, y, Token));
                                }
                                break;
                            }
                        case DriveJson x:
                            {
                                if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
                                {
                                    jobs.Push(ExtractChildrenAsync(x, y, Token));
                                }
                                break;
                            }
                        case DriveEntryJson x:
                            {
                                // Permissions are expanded only when user packets are wanted.
                                if (Include_User.IsEnabled())
                                {
                                    jobs.Push(ExtractPermissionAsync(x, y, Token));
                                }
                                // Folders get a child listing, while anything else that is not a
                                // folder gets a version listing instead.
                                if (x.IsFolder())
                                {
                                    if (Include_DocumentFile.IsEnabled() || Include_DocumentFolder.IsEnabled())
                                    {
                                        jobs.Push(ExtractChildrenAsync(x, y, Token));
                                    }
                                }
                                else if (Include_DocumentFileVersion.IsEnabled())
                                {
                                    jobs.Push(ExtractChildVersionsAsync(x, y, Token));
                                }
                                break;
                            }
                        case DriveVersionJson x:
                            {
                                if (Include_User.IsEnabled())
                                {
                                    // For a version only its last modifying user is expanded.
                                    jobs.Push(ExtractPermissionsAsync(x, y, Token));
                                }
                                break;
                            }
                    }
                }
            }
        }
    }

    IAsyncEnumerable<DocumentTreeContext> ExtractPermissionAsync(DriveEntryJson Input, DocumentTreeContext Context, CancellationToken Token)
        => ExtractPermissionsAsync([Input.LastModifyingUser, Input.SharingUser, .. Input.Permissions.EmptyIfNull()], Context, Token);

    IAsyncEnumerable<DocumentTreeContext> ExtractPermissionsAsync(DriveVersionJson Input, DocumentTreeContext Context, CancellationToken Token)
        => ExtractPermissionsAsync([Input.LastModifyingUser], Context, Token);

    async IAsyncEnumerable<DocumentTreeContext> ExtractPermissionsAsync(IEnumerable<PermissionJson> Values, DocumentTreeContext Context, CancellationToken Token)
    {
        foreach (var y in Values.WhereIsNotNull())
        {
            // Each permission becomes a child context whose object path extends the parent's by
            // that permission.
            yield return Context with
            {
                Content = y,
                ObjectPath = Context.ObjectPath.Add(y),
            };
        }
    }

    async IAsyncEnumerable<DocumentTreeContext> ExtractChildrenAsync(SearchCriteria Input, DocumentTreeContext Context, CancellationToken Token)
    {
        var Query = ArgRequests.Search([Input]);
        var Folders = new List<DriveEntryJson>();
        Exception? Error = null;

        try
        {
            // The argument list asks for all fields, narrows to the current drive when one is set,
            // and appends any extra query arguments carried by the context before the search
            // itself.
            List<ArgRequest> Args = [ArgRequests.AllFields, ArgRequests.TrySearchDriveId(Context.Drive?.Id), .. Context.Query_Args.EmptyIfNull()];

            Folders = await Context.ApiClient.DriveEntryQuery.GetQuery([.. Args, Query])
                .ToListAsync(Token)
                .DefaultAwait();

            // The local filter runs after the whole result list has been fetched.
            if (Context.Query_LocalFilter is not null)
                Folders = Folders.Where(Context.Query_LocalFilter).ToList();
        }
        catch (Exception ex)
        {
            ex.Ignore();
            // On failure the listing stays empty and the exception travels with the context
            // instead of ending the walk.
            Error = ex;
        }

        // The parent context carrying any error is yielded before the children.
        yield return Context.WithError(Error);

        // Search results may be reshaped per item by Query_PrepareContext; drive and folder
        // listings pass none.
        await foreach (var x in ExtractChildrenAsync(Folders, Context, Context.Query_PrepareContext, Token).DefaultAwait())
            yield return x;
    }

    async IAsyncEnumerable<DocumentTreeContext> ExtractChildrenAsync(DriveJson Input, DocumentTreeContext Context, CancellationToken Token)
    {
        var Query = ArgRequests.Search([SearchBuilder.ParentId_Equals(Input.Id)]);
        var Folders = new List<DriveEntryJson>();
        Exception? Error = null;

        // Null capabilities count as not permitted, so such a drive produces an error context and
        // no children.
        if (Input.Capabilities?.CanListChildren is true)
        {
            try
            {
                Folders = await Context.ApiClient.DriveEntryQuery.GetQuery([ArgRequests.AllFields, ArgRequests.TrySearchDriveId(Context.Drive?.Id), Query,])
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Error = ex;
            }
        }
        else
        {
            Error = new InvalidOperationException($"Not Authorized to List Children Folder\r\n{GetFolderRelativePath(Context.FolderPath)}");
        }

        yield return Context.WithError(Error);

        await foreach (var x in ExtractChildrenAsync(Folders, Context, null, Token).DefaultAwait())
            yield return x;
    }

    async IAsyncEnumerable<DocumentTreeContext> ExtractChildrenAsync(DriveEntryJson Input, DocumentTreeContext Context, CancellationToken Token)
    {
        var Query = ArgRequests.Search([SearchBuilder.ParentId_Equals(Input.Id)]);
        var Folders = new List<DriveEntryJson>();
        Exception? Error = null;

        // Same rule as for drives: without an explicit CanListChildren the folder yields only an
        // error naming its relative path.
        if (Input.Capabilities?.CanListChildren is true)
        {
            try
            {
                Folders = await Context.ApiClient.DriveEntryQuery.GetQuery([ArgRequests.AllFields, ArgRequests.TrySearchDriveId(Context.Drive?.Id), Query,])
                    .ToListAsync(Token)
                    .DefaultAwait();
            }
            catch (Exception ex)
            {
                ex.Ignore();
                Error = ex;
            }
        }
        else
        {
            Error = new InvalidOperationException($"Not Authorized to List Children Folder\r\n{GetFolderRelativePath(Context.FolderPath)}");
        }

        yield return Context.WithError(Error);

        await foreach (var x in ExtractChildrenAsync(Folders, Context, null, Token).DefaultAwait())
            yield return x;
    }

    async IAsyncEnumerable<DocumentTreeContext> ExtractChildrenAsync(IEnumerable<DriveEntryJson> Values, DocumentTreeContext Context, Func<DocumentTreeContext, DriveEntryJson, DocumentTreeContext>? PrepareContext, CancellationToken Token)
    {
        // A missing callback becomes the identity, leaving the context unchanged.
        PrepareContext ??= (x, y) => x;

        foreach (var Item in Values)
        {
            var Prepared = PrepareContext(Context, Item);

            // Items that are neither files, shortcuts nor folders are dropped silently.
            if (Item.IsFile() || Item.IsShortcut())
            {
                var extension = Item.FileExtension;
                var mimeType = default(string);

                // A matching export conversion rule replaces the file's own extension and sets the
                // MIME type used later for the download request.
                var conversion = ExportConversionRules.Default.TryGetValue(Item.MimeType, null);
                if (conversion is not null)
                {
                    extension = conversion.DefaultExtension;
                    mimeType = conversion.MimeType;
                }

                // The object path is built from the unprepared context, so any object path set by
                // PrepareContext is replaced.
                yield return Prepared with
                {
                    Content = Item,
                    ObjectPath = Context.ObjectPath.Add(Item),
                    File = Item,
                    File_Override_Extension = extension,
                    Version_Override_MimeType = mimeType,
                };
            }
            else if (Item.IsFolder())
            {
                yield return Prepared with
                {
                    Content = Item,
                    ObjectPath = Context.ObjectPath.Add(Item),
                    FolderPath = Context.FolderPath.Add(Item.Name ?? string.Empty),
                    Folder = Item,
                };
            }
        }
    }

    async IAsyncEnumerable<DocumentTreeContext> ExtractChildVersionsAsync(DriveEntryJson Input, DocumentTreeContext Context, CancellationToken Token)
    {
        var Query = ArgRequests.Search([]);
        var Versions = new List<DriveVersionJson>();
        Exception? Error = null;
        var UseCurrent = false;

        // Without CanDownload no versions are listed, and shortcuts in that case get neither
        // versions nor an error.
        if (Input.Capabilities?.CanDownload is true)
        {
            // Revisions are listed only when they can be read and the MIME type supports versions;
            // otherwise only the current content is taken.
            if (Input.Capabilities?.CanReadRevisions is true && DriveEntryJsonMimeTypes.CanHaveVersions(Input.MimeType))
            {
                try
                {
                    Versions = await Context.ApiClient.DriveVersionQuery(Input.Id).GetQuery([ArgRequests.AllFields, ArgRequests.TrySearchDriveId(Context.Drive?.Id), Query])
                        .ToListAsync(Token)
                        .DefaultAwait();
                    // Sorting by modified time makes each revision's position in this list its
                    // display order, oldest first.
                    Versions = Versions.OrderBy(x => x.ModifiedTime).ToList();
                }
                catch (Exception ex)
                {
                    ex.Ignore();
                    Error = ex;
                }
            }
            else
            {
                UseCurrent = true;
            }
        }
        else if (!Input.IsShortcut())
        {
            Error = new InvalidOperationException($"Not Authorized to Download File\r\n{GetFolderRelativePath(Context.FolderPath)}\\{Input.Name}");
        }

        yield return Context.WithError(Error);

        foreach (var (Index, File) in Versions.WithCounts())
        {
            // Each revision keeps its own id as the download id so its content can be fetched by
            // revision.
            yield return Context with
            {
                Content = File,
                ObjectPath = Context.ObjectPath.Add(File),
                Version = File,
                Version_DisplayOrder = Index,
                Version_Override_DownloadId = File.Id,
            };
        }

        if (UseCurrent)
        {
            // The synthetic current version uses the modified time in ticks as its id, so it
            // changes whenever the file is modified.
            var Current = new DriveVersionJson()
            {
                Id = $"{Input.ModifiedTime.Ticks}",
                ModifiedTime = Input.ModifiedTime,
            };
            // The display order comes from the file's version string and is null when that string
            // does not parse as a number.
            var DisplayOrder = Input.Version.Parse().AsLong().TryGetValue(default(long?));

            yield return Context with
            {
                Content = Current,
                ObjectPath = Context.ObjectPath.Add(Current),
                Version = Current,
                Version_DisplayOrder = DisplayOrder,
                Version_Override_DownloadId = null,
            };
        }
    }

    /// <summary>
    /// Builds the relative folder path shown in the not-authorized error messages.
    /// </summary>
    static string GetFolderRelativePath(ImmutableArray<string> Input)
        => FolderNames.JoinFolderName(Input);
}
