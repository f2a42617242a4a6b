/*
 * Extracts a document tree through the Egnyte API client and turns it into migration packets.
 * GetItemsAsync starts at the root folder and keeps a stack of async listings that it merges and
 * drains. Every context it gets is yielded on. A file or folder it yields can push more listings:
 * versions, comments or custom field values for a file, and child contents for a folder. Each
 * context carries the listed item, its parent item, the matter it falls under, and a folder path
 * relative to that matter. ConvertItemAsync turns one context into frames: folder, file, version
 * (whose content is downloaded to a cache path), note, custom field value and error packets.
 * Listing failures are caught and passed along through WithError, so they do not stop the walk.
 */
namespace UniversalMigrator.Extract.Egnyte.Agents;

using Common.Egnyte.Caching;
using Connectivity.Egnyte;
using Framework;
using System;
using System.Buffers;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Channels;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

/// <summary>
/// Agent whose items are DocumentFileContext values; the Include_* toggles below decide which
/// listings GetItemsAsync starts and which frames ConvertItemAsync yields.
/// </summary>
internal class DocumentFileAgent : Agent<DocumentFileContext, Include_Any>
{
    /// <summary>
    /// Gates only the DocumentFolderPacket output; child folders are listed either way, since
    /// GetItemsAsync pushes ExtractFolderAsync for every folder it sees.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    /// <summary>
    /// Gates only the DocumentFilePacket output; versions, comments and custom fields of a file are
    /// listed under their own toggles.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    /// <summary>
    /// Decides both whether versions are listed at all and which of them survive, through Filter in
    /// ExtractDocumentVersionsAsync.
    /// </summary>
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    /// <summary>
    /// Enables comment listing for files and, with the folder note toggle, decides through
    /// Includes_Parent whether a note frame is yielded for a parent table.
    /// </summary>
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
    /// <summary>
    /// Enables custom field value listing, and it is checked only for files.
    /// </summary>
    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
    /// <summary>
    /// Builds the cache path that a version's content is downloaded to; the version packet then
    /// points at that path through Content.FromPath.
    /// </summary>
    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }
    public required UserApiCache Users { protected get; init; }
    public required CustomFieldDefinitionApiCache CustomFieldDefinitions { protected get; init; }
    /// <summary>
    /// Looked up by item id in ExtractFolderAsync; a hit marks that item as the root of a matter.
    /// </summary>
    public required ProjectApiCache_ByRootFolderId Matters { protected get; init; }

    /// <summary>
    /// Yields nothing when the default client is not an ApiClient, so no item is converted without
    /// a client.
    /// </summary>
    protected override IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext)
    {
        IAsyncEnumerable<object> Result = AsyncEnumerable.Empty<object>();

        if (ApiClients.DefaultClient is ApiClient ApiClient)
            Result = ConvertItemAsync(Input, InputContext, ApiClient);

        return Result;
    }

    /// <summary>
    /// Fills a set of locals from whichever content type the context carries, then yields one frame
    /// for each flag that is set and enabled. Locals the matched case does not set keep their
    /// initial Identity.New or null defaults; for example, a comment never sets a name or an
    /// extension.
    /// </summary>
    protected async IAsyncEnumerable<object> ConvertItemAsync(DocumentFileContext Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var StringIdReferenceId = Identity.New;
        var StringRelativePath = Identity.New;
        var StringIsDocument = false;
        var StringIsDocumentFolder = false;
        var StringIsDocumentFileVersion = false;
        var StringIsNote = false;

        var StringId = Identity.New;
        // Matter-relative folder path joined into one string; for a file this is the folder that
        // holds it, and for a folder it includes the folder's own name.
        var StringFolderPath = FolderNames.JoinFolderName(Input.FolderPath);
        var StringDisplayOrder = default(long?);
        var StringCreated_At = default(DateTimeOffset?);
        var StringUpdated_At = default(DateTimeOffset?);
        var StringCreatedBy_UserId = Identity.New;
        var StringUpdatedBy_UserId = Identity.New;
        var StringReferenceCode = Identity.New;
        var StringParentId = Identity.New;
        var StringParentType = Identity.New;
        var StringParentPathHierarchy = Identity.New;
        var StringName = Identity.New;
        var StringExtension = Identity.New;
        var StringSize = default(long?);
        var StringSubject = Identity.New;
        var StringDescription = Identity.New;

        switch (Input.Content)
        {
            // A file or folder listed by ExtractFolderAsync.
            case DocumentContentJson Document:
                {
                    StringIsDocument = Document.Type == DocumentContentJsonType.File;
                    StringIsDocumentFolder = Document.Type == DocumentContentJsonType.Folder;
                    StringId = Document.Id ?? Identity.New;

                    // Items under a matter are parented to the matter packet; outside any matter
                    // the parent stays at its default.
                    if (Input.Matter is ProjectJson Matter)
                    {
                        StringParentId = Matter.Id ?? Identity.New;
                        StringParentType = MigrationDbContextTables.MatterPacket;
                    }

                    StringCreated_At = Document.CreatedTimestamp;
                    StringUpdated_At = Document.LastModifiedTimestamp;
                    StringName = Document.Name ?? Identity.New;

                    // Only files have their extension split off; folder names are kept whole.
                    if (StringIsDocument)
                        (StringName, StringExtension) = FileNames.DeduplicateExtension(StringName);

                    // Every file and folder also yields a note built from its FolderDescription
                    // and parented to the item itself, subject to the note toggles and
                    // CreateIfValid.
                    StringIsNote = true;
                    StringIdReferenceId = StringId;
                    StringRelativePath = StringIsDocument ? MigrationDbContextTables.DocumentFilePacket : MigrationDbContextTables.DocumentFolderPacket;
                    StringSubject = Identity.New;
                    StringDescription = Document.FolderDescription ?? Identity.New;
                    break;
                }

            // One version of a file, listed by ExtractDocumentVersionsAsync; its context's Parent
            // is the file's DocumentContentJson.
            case DocumentVersionJson VersionResult:
                {
                    StringIsDocumentFileVersion = true;

                    StringId = VersionResult.Id ?? Identity.New;
                    StringCreated_At = VersionResult.CreatedAt;
                    // The creator id is used only when CreatedBy is an IdRecord<long>; otherwise
                    // interpolating null gives an empty string.
                    StringCreatedBy_UserId = $"{(VersionResult.CreatedBy as IdRecord<long>)?.Id}";
                    StringParentId = VersionResult.ParentId ?? Identity.New;
                    StringParentType = MigrationDbContextTables.DocumentFilePacket;
                    // Display order follows creation time, so versions sort oldest first; a
                    // version made one second later gets 10,000,000 more ticks.
                    StringDisplayOrder = (long)VersionResult.CreatedAt.Ticks;

                    // The cache file name needs the file's extension, which is taken from the
                    // parent file's name; without a parent document the path keeps its default.
                    if (Input.Parent is DocumentContentJson Document)
                    {
                        (StringName, StringExtension) = FileNames.DeduplicateExtension(Document.Name);
                        // The cache file name is made from the version id and the file's
                        // extension; blank parts are dropped before JoinDot.
                        var Uri = new[] { StringId, StringExtension }.WhereIsNotBlank().JoinDot(1);
                        // The path is the cache root, then the segments FolderizeId derives from
                        // the parent file id, then the version's file name, so all versions of one
                        // file share the same leading segments.
                        StringParentPathHierarchy = Include_DocumentContent_CachePath.JoinPath(
                        [
                            Identity.Cache,
                            .. DocumentContentPacket.FolderizeId(StringParentId),
                            Uri ?? Identity.New,
                        ]);
                    }

                    break;
                }

            // A file comment, parented to the file through its ParentId; the comment text becomes
            // the description.
            case DocumentCommentJson Note:
                {
                    StringIsNote = true;
                    StringId = Note.Id ?? Identity.New;
                    StringCreated_At = Note.Timestamp;
                    StringCreatedBy_UserId = $"{(Note.Author as IdRecord<long>)?.Id}";
                    StringIdReferenceId = Note.ParentId ?? Identity.New;
                    StringRelativePath = MigrationDbContextTables.DocumentFilePacket;
                    StringDescription = Note.Message ?? Identity.New;
                    break;
                }

            // Custom field values are yielded here directly rather than through the flags below.
            case CustomFieldValueJson CustomFieldValue:
                {
                    // The parent table comes from the value's own ParentType; any type other than
                    // file or folder gets the default.
                    var CustomFieldValue_ParentType = CustomFieldValue.ParentType switch
                    {
                        DocumentContentJsonType.File => MigrationDbContextTables.DocumentFilePacket,
                        DocumentContentJsonType.Folder => MigrationDbContextTables.DocumentFolderPacket,
                        _ => Identity.New,
                    };

                    var CustomFieldValue_Value = GetCustomFieldValue(CustomFieldValue, CustomFieldDefinitions);

                    // The id is aggregated from parent id, parent type, namespace and key, so it
                    // is derived from those values rather than drawn at random as it is for
                    // errors.
                    yield return new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(
                                CustomFieldValue.ParentId,
                                $"{CustomFieldValue.ParentType}",
                                CustomFieldValue.Namespace,
                                CustomFieldValue.Key),

                            Value = CustomFieldValue_Value,
                            Parent = PolymorphicIds.From(CustomFieldValue.ParentId ?? Identity.New, CustomFieldValue_ParentType),
                            CustomFieldDefinition =
                            {
                                Id = GetCustomFieldDefinitionId(CustomFieldValue.Namespace, CustomFieldValue.Key),
                            },
                        },
                    }.CreateIfValid();

                    break;
                }

            // A failure carried as content becomes an error packet with a random id and the
            // exception as its status.
            case Exception ExceptionResult:
                {
                    yield return new Frame<ErrorPacket>() { Original = { Id = Frame.RandomId() } }
                        .WithStatus(ExceptionResult).Create();

                    break;
                }
        }

        // Folder and file packets carry the same fields, except that the file packet also has a
        // file name and extension.
        if (StringIsDocumentFolder && Include_DocumentFolder.IsEnabled())
            yield return new Frame<DocumentFolderPacket>()
            {
                Original =
                {
                    Id = StringId,
                    DisplayOrder = StringDisplayOrder,
                    ReferenceCode = StringReferenceCode,
                    Folder =
                    {
                        RelativePath = StringFolderPath,
                    },
                    Parent = PolymorphicIds.From(StringParentId, StringParentType),
                    Created =
                    {
                        At = StringCreated_At,
                        By = PolymorphicIds.FromUser(StringCreatedBy_UserId),
                    },
                    Updated =
                    {
                        At = StringUpdated_At,
                        By = PolymorphicIds.FromUser(StringUpdatedBy_UserId),
                    },
                },

                Source =
                {
                    Content = Serialize(Input.Content),
                },
            }
            .Create();

        if (StringIsDocument && Include_DocumentFile.IsEnabled())
            yield return new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Id = StringId,
                    DisplayOrder = StringDisplayOrder,
                    ReferenceCode = StringReferenceCode,
                    Folder =
                    {
                        RelativePath = StringFolderPath,
                    },
                    File =
                    {
                        Name = StringName,
                        Extension = StringExtension,
                    },
                    Parent = PolymorphicIds.From(StringParentId, StringParentType),
                    Created =
                    {
                        At = StringCreated_At,
                        By = PolymorphicIds.FromUser(StringCreatedBy_UserId),
                    },
                    Updated =
                    {
                        At = StringUpdated_At,
                        By = PolymorphicIds.FromUser(StringUpdatedBy_UserId),
                    },
                },

                Source =
                {
                    Content = Serialize(Input.Content),
                },
            }
            .Create();

        // The pattern match recovers the version object for the download call; no case assigns
        // StringSize, so the size passed on below is null.
        if (StringIsDocumentFileVersion && Include_DocumentFileVersion.IsEnabled() && Input.Content is DocumentVersionJson Version)
        {
            // The download is handed over as a delegate, together with the target path and dates.
            // The result is treated as the acquisition's failure: it is expanded into error frames
            // and also set as the version packet's status, so a failed download still yields the
            // version packet.
            var VersionException = await new DocumentFileComparer()
            {
                FullPath = StringParentPathHierarchy,
                Size = StringSize,
                Created_At = StringCreated_At,
                Updated_At = StringUpdated_At,
            }
            .AcquireAsync(() => ApiClient.DocumentBlobs.DownloadAsync(Version.Id))
            .DefaultAwait();

            foreach (var ErrorFrame in Frame.FromExceptions(VersionException, StringId, MigrationDbContextTables.DocumentFileVersionPacket))
                yield return ErrorFrame;

            // The packet points at the cached content through FromPath and at its file through the
            // parent id.
            yield return new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Id = StringId,
                    DisplayOrder = StringDisplayOrder,
                    ReferenceCode = StringReferenceCode,
                    Content =
                    {
                        FromPath = StringParentPathHierarchy,
                    },
                    DocumentFile =
                    {
                        Id = StringParentId,
                    },
                    Created =
                    {
                        At = StringCreated_At,
                        By = PolymorphicIds.FromUser(StringCreatedBy_UserId),
                    },
                    Updated =
                    {
                        At = StringUpdated_At,
                        By = PolymorphicIds.FromUser(StringUpdatedBy_UserId),
                    },
                    Meta =
                    {
                        ContentSize = StringSize,
                    },
                },
                Source =
                {
                    Content = Serialize(Input.Content),
                },
            }
            .Create()
            .WithStatus(VersionException);
        }

        // Yielded when either note toggle includes the parent table in StringRelativePath: the
        // file packet for comments and file descriptions, the folder packet for folder
        // descriptions.
        if (StringIsNote && (Include_DocumentFileNote.Includes_Parent(StringRelativePath) ||
            Include_DocumentFolderNote.Includes_Parent(StringRelativePath)))
            yield return new Frame<NotePacket>()
            {
                Original =
                {
                    Id = StringId,
                    Subject = StringSubject,
                    Description = TextMember.FromText(StringDescription),
                    Parent = PolymorphicIds.From(StringIdReferenceId, StringRelativePath),
                    Created =
                    {
                        At = StringCreated_At,
                        By = PolymorphicIds.FromUser(StringCreatedBy_UserId),
                    },
                    Updated =
                    {
                        At = StringUpdated_At,
                        By = PolymorphicIds.FromUser(StringUpdatedBy_UserId),
                    },
                },
                Source =
                {
                    Content = Serialize(Input.Content),
                },
            }
            .CreateIfValid();
    }

    protected override async IAsyncEnumerable<DocumentFileContext> GetItemsAsync(CancellationToken Token)
    {
        // Needs both a default ApiClient and a default user; without either, no items are yielded.
        if (ApiClients.DefaultClient is ApiClient ApiClient && ApiClients.DefaultUser is UserJson User)
        {
            // The root context has no content, parent or matter, and empty paths, so top-level
            // children start with a FolderPath holding only their own names.
            var RootContext = new DocumentFileContext(ApiClient)
            {
                ApiClient = ApiClient,
                UserId = User.Id,
                User = User,
                Content = null,
                Parent = null,
                Matter = null,
                FolderPath = ImmutableArray<string>.Empty,
                ObjectPath = ImmutableArray<object>.Empty,
            };

            // Work list of pending listings; the loop body below pushes new entries while the
            // merged enumeration is still running.
            var RootContexts = new ConcurrentStack<IAsyncEnumerable<DocumentFileContext>>()
            {
                ExtractRootFolderAsync(RootContext, Token),
            };

            // Checked again after each merge pass, so listings pushed after a pass has ended are
            // still consumed.
            while (RootContexts.Any())
            {
                // Listings are taken from the stack and merged under the limit taken from
                // AgentConcurrency.WebRequests; null contexts are dropped.
                await foreach (var NestedContext in RootContexts
                    .GetConsumingEnumerable()
                    .MergeAsync(() => AgentConcurrency.WebRequests)
                    .WhereIsNotNull()
                    .DefaultAwait())
                {
                    // The context is yielded first, and its follow-up listings are queued only
                    // after the consumer resumes the enumerator.
                    yield return NestedContext;

                    if (NestedContext.Content is not null)
                    {
                        if (NestedContext.Content is DocumentContentJson Document)
                        {
                            // Files get version, comment and custom field listings, each only when
                            // its toggle is on; folders always get a child listing.
                            if (Document.Type == DocumentContentJsonType.File)
                            {
                                if (Include_DocumentFileVersion.IsEnabled())
                                    RootContexts.Add(ExtractDocumentVersionsAsync(NestedContext, Document, Token));

                                if (Include_DocumentFileNote.IsEnabled())
                                    RootContexts.Add(ExtractDocumentCommentsAsync(NestedContext, Document, Token));

                                if (Include_DocumentFileCustomFieldValue.IsEnabled())
                                    RootContexts.Add(ExtractDocumentCustomFieldValuesAsync(NestedContext, Document, Token));
                            }
                            else if (Document.Type == DocumentContentJsonType.Folder)
                            {
                                RootContexts.Add(ExtractFolderAsync(NestedContext, Document, Token));
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// The walk starts from the fixed root path.
    /// </summary>
    private IAsyncEnumerable<DocumentFileContext> ExtractRootFolderAsync(DocumentFileContext Context, CancellationToken Token)
        => ExtractFolderAsync(Context, DocumentContentJsons.RootPath, Token);

    private IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(DocumentFileContext Context, DocumentContentJson Input, CancellationToken Token)
        => ExtractFolderAsync(Context, Input.Path, Token);

    /// <summary>
    /// Lists one folder's direct contents; a blank path yields nothing at all.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractFolderAsync(DocumentFileContext Context, string Path, [EnumeratorCancellation] CancellationToken Token)
    {
        if (!Path.IsBlank())
        {
            var Results = new List<DocumentContentJson>();
            var ResultException = default(Exception?);

            try
            {
                // All pages are read into a list before anything is yielded, so a failure part-way
                // leaves Results as the empty list and no partial children are yielded.
                Results = await Context.ApiClient.DocumentContent.GetQuery(new PathFilterRequest { Value = Path }).AsItems(Token).ToListAsync(Token).DefaultAwait();
            }
            catch (Exception Problem)
            {
                // The failure is marked as ignored and kept, so the walk continues and the error
                // travels on as data.
                Problem.Ignore();
                ResultException = Problem;
            }

            // The incoming context is yielded first, carrying any listing error, ahead of the
            // children.
            yield return Context.WithError(ResultException);

            foreach (var Result in Results)
            {
                // The path segment is the first non-blank of the item's name and id.
                var Name = new[] { Result.Name, Result.Id }.WhereIsNotBlank().Coalesce();
                var FolderPath = Context.FolderPath;

                var Matter = Context.Matter;

                // Only folders add their name to the path; files keep their containing folder's
                // path.
                if (Result.Type == DocumentContentJsonType.Folder)
                    FolderPath = [.. Context.FolderPath, Name];

                // An item whose id is a matter root switches the matter and restarts the path. For
                // example, a matter root folder M1 gets an empty path, and its child folder Docs
                // gets the path [Docs].
                var FolderIsMatter = Matters.ByIds[Result.Id].FirstOrDefault();

                if (FolderIsMatter is not null)
                {
                    Matter = FolderIsMatter;
                    FolderPath = ImmutableArray<string>.Empty;
                }

                // Each child copies the context, with itself as content, the listing's own item as
                // parent, and itself appended to ObjectPath.
                yield return Context with
                {
                    Content = Result,
                    Parent = Context.Content,
                    ObjectPath = Context.ObjectPath.Add(Result),
                    Matter = Matter,
                    FolderPath = FolderPath,
                };
            }
        }
    }

    private IAsyncEnumerable<DocumentFileContext> ExtractDocumentVersionsAsync(DocumentFileContext Context, DocumentContentJson? Input, CancellationToken Token)
        => ExtractDocumentVersionsAsync(Context, Input?.Id, Token);

    /// <summary>
    /// Lists the versions of one file; a blank or missing id yields nothing.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractDocumentVersionsAsync(DocumentFileContext Context, string? Id, [EnumeratorCancellation] CancellationToken Token)
    {
        if (!Id.IsBlank())
        {
            var Results = new List<DocumentVersionJson>();
            var ResultException = default(Exception?);

            try
            {
                Results = await Context.ApiClient.DocumentVersions(Id).GetQuery().AsItems(Token).ToListAsync(Token).DefaultAwait();
                // Sorting by creation time happens before the toggle's Filter, so Filter sees the
                // versions oldest first.
                Results = Results.OrderBy(x => x.CreatedAt).ToList();
                Results = Include_DocumentFileVersion.Filter(Results).ToList();
            }
            catch (Exception Problem)
            {
                Problem.Ignore();
                ResultException = Problem;
            }

            yield return Context.WithError(ResultException);

            foreach (var Result in Results)
            {
                var Name = new[] { Result.Id }.WhereIsNotBlank().Coalesce();

                // Version contexts keep the file's matter and extend FolderPath with the version
                // id.
                yield return Context with
                {
                    Content = Result,
                    Parent = Context.Content,
                    ObjectPath = Context.ObjectPath.Add(Result),
                    FolderPath = [.. Context.FolderPath, Name],
                };
            }
        }
    }

    private IAsyncEnumerable<DocumentFileContext> ExtractDocumentCommentsAsync(DocumentFileContext Context, DocumentContentJson? Input, CancellationToken Token)
        => ExtractDocumentCommentsAsync(Context, Input?.Id, Token);

    /// <summary>
    /// Lists the comments of one file, following the same error-first pattern as the other
    /// listings.
    /// </summary>
    private async IAsyncEnumerable<DocumentFileContext> ExtractDocumentCommentsAsync(DocumentFileContext Context, string? Id, [EnumeratorCancellation] CancellationToken Token)
    {
        if (!Id.IsBlank())
        {
            var Results = new List<DocumentCommentJson>();
            var ResultException = default(Exception?);

            try
            {
                Results = await Context.ApiClient.Comments(Id).GetQuery().AsItems(Token).ToListAsync(Token).DefaultAwait();
            }
            catch (Exception Problem)
            {
                Problem.Ignore();
                ResultException = Problem;
            }

            yield return Context.WithError(ResultException);

            foreach (var Result in Results)
            {
                // The path segment is the comment text, or the id when the text is blank.
                var Name = new[] { Result.Message ?? Identity.New, Result.Id }.WhereIsNotBlank().Coalesce();

                yield return Context with
                {
                    Content = Result,
                    Parent = Context.Content,
                    ObjectPath = Context.ObjectPath.Add(Result),
                    FolderPath = [.. Context.FolderPath, Name],
                };
            }
        }
    }

    /// <summary>
    /// Passes the item's own type so the call is scoped to a file or a folder; GetItemsAsync calls
    /// it only for files.
    /// </summary>
    private IAsyncEnumerable<DocumentFileContext> ExtractDocumentCustomFieldValuesAsync(DocumentFileContext Context, DocumentContentJson Input, CancellationToken Token)
        => ExtractDocumentCustomFieldValuesAsync(Context, Input.Id, Input.Type, Token);

    private async IAsyncEnumerable<DocumentFileContext> ExtractDocumentCustomFieldValuesAsync(
        DocumentFileContext Context, string? Id, DocumentContentJsonType Type, [EnumeratorCancellation] CancellationToken Token)
    {
        if (!Id.IsBlank())
        {
            var Results = new List<CustomFieldValueJson>();
            var ResultException = default(Exception?);

            try
            {
                // A null result from GetAllAsync becomes an empty list.
                Results = (await Context.ApiClient.CustomFieldValues(Id, Type).GetAllAsync(Token).DefaultAwait()).EmptyIfNull().ToList();
            }
            catch (Exception Problem)
            {
                Problem.Ignore();
                ResultException = Problem;
            }

            yield return Context.WithError(ResultException);

            foreach (var Result in Results)
            {
                // The path segment joins namespace and key with Agent.JoinUnicodeNames.
                var Name = new[] { $"{Result.Namespace}{Agent.JoinUnicodeNames}{Result.Key}" }.WhereIsNotBlank().Coalesce();

                yield return Context with
                {
                    Content = Result,
                    Parent = Context.Content,
                    ObjectPath = Context.ObjectPath.Add(Result),
                    FolderPath = [.. Context.FolderPath, Name],
                };
            }
        }
    }
}
