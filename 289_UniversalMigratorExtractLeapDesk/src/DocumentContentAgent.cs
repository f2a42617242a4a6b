/*
 * Turns cached matter data into migration frames for document folders, document files, their
 * versions and matter notes. GetItemsAsync flattens each cached matter package into folder and
 * document items. ConvertItemAsync then emits frames for each item according to the include flags,
 * and it needs the default API client to list versions and download content. Downloaded content is
 * moved into a per-matter folder tree under the frame root; a file already present there is reused
 * instead of downloaded again. Only the newest listed version of a document has its content
 * considered.
 */
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Folder = UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter.Folder;
using File = System.IO.File;

/// <summary>
/// Consumes DocumentContentItem inputs produced by GetItemsAsync and yields frame objects, plus any
/// exceptions met while fetching content, from ConvertItemAsync.
/// </summary>
internal class DocumentContentAgent : Agent<DocumentContentItem, Include_Any>
{
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }

    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    public required Activate_DocumentContentAgent Activate { protected get; init; }

    public required Include_MatterNote Include_MatterNote { protected get; init; }

    public required MatterPackageCacheQuery Cache { protected get; init; }

    public required FirmUserCache Users { protected get; init; }

    #region ===[ Getters ] =============================================================================================

    protected override bool IsEnabled()
    {
        // Both the base check and the Activate option must pass; otherwise the agent does no work.
        return base.IsEnabled() && IsEnabledWithout(Activate);
    }

    protected static string GetRawContent(DocumentContentItem Input)
    {
        // Builds the JSON stored as each frame's source content. Folders are trimmed of their
        // children so the payload describes just the item and its path, not the whole subtree
        // beneath it.
        return Serialize(new
        {
            MatterId = Input.Matter?.MatterId,
            Name = Input switch
            {
                DocumentContentFolderItem Folder => (object?)Trim(Folder.Folder),
                DocumentContentDocumentItem Document => Trim(Document.Document),
                _ => null
            },
            FullPath = Input.FullPath.Select(x => Trim(x)).ToImmutableArray()
        });
    }

    private static Document? Trim(Document? Input)
    {
        Document? Result = null;
        // `with { }` makes a shallow copy with every member unchanged; a null input stays null.
        if (Input is not null) Result = Input with { };
        return Result;
    }

    private static Folder? Trim(Folder? Input)
    {
        Folder? Result = null;
        // Clearing Documents and Folders keeps the serialized folder from carrying its nested
        // contents; FullPath entries are trimmed the same way, so path ancestors are cut down too.
        if (Input is not null) Result = Input with { Documents = null, Folders = null };
        return Result;
    }

    #endregion

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentContentItem Input,
        QueryExtractorInputContext InputContext)
    {
        // With no default client the method yields nothing at all for this item, folders included.
        var Client = ApiClients.DefaultClient;
        if (Client is not null)
        {
            var FolderNames = Input.FullPath.Select(x => x.Name).ToImmutableList();
            // FolderNames is reused later as the folder part of each download destination, after
            // SafeFilePath is applied to it.
            var RelativePath = FolderNames.JoinFolderName();

            var MatterId = GetMatterId(Input.Matter.MatterId);

            var RawContent = GetRawContent(Input);

            if (Input is DocumentContentFolderItem Item &&
                FlagOptions.IsEnabled(Include_DocumentFolder))
            {
                // A folder with a null GUID still gets an id, built from the matter id and the
                // null GUID.
                var DocumentFolderId = GetDocumentFolderId(Input.Matter.MatterId, Item.Folder?.GUID);

                yield return new Frame<DocumentFolderPacket>
                {
                    Original =
                    {
                        Id = DocumentFolderId, Folder = {RelativePath = RelativePath},
                        Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket)
                    },
                    Source = {Content = RawContent}
                }.Create();
            }

            if (Input is DocumentContentDocumentItem DocumentItem)
            {
                var Status = AgentHelpers.GetPacketStatus(DocumentItem.Document);

                // The document id is shared by the file frame, every version frame's DocumentFile
                // link and the note frame, which all use the same value.
                var DocumentId = GetDocumentFileId(MatterId, DocumentItem.Matter.MatterId, DocumentItem.Document.RecordId);

                var DocumentType = DocumentItem.Document.DocumentTypeId ?? string.Empty;
                // A DocumentTypeId of "0" is handled like a missing one, so the category id
                // becomes empty.
                if (DocumentType == "0") DocumentType = string.Empty;
                var CreatedByStaffId = GetStaffId(DocumentItem.Document.CreatedByStaffId);
                var ModifiedByStaffId = GetUserId(DocumentItem.Document.ModifiedBy);

                var Name = DocumentItem.Document.Name ?? string.Empty;
                var Extension = DocumentItem.Document.Type ?? string.Empty;

                // Dates that fail to parse fall back to default(DateTimeOffset) here, while
                // version dates further down use TryGetValue instead.
                var Created = DocumentItem.Document.Created.Parse().AsDateTimeOffset().GetValue(default);
                var LastModified = DocumentItem.Document.LastModified.Parse().AsDateTimeOffset().GetValue(default);

                var IsMatterNote = DocumentItem.Document.IsMatterNote();
                
                if (FlagOptions.IsEnabled(Include_DocumentFile))
                {
                    var Comment = string.Empty;
                    // Matter notes still produce a file frame, but it carries a warning comment;
                    // the note text goes out separately as a NotePacket.
                    if (IsMatterNote) Comment = Warnings.PERFORMANCE_missing_matter_note_html;

                    yield return new Frame<DocumentFilePacket>
                    {
                        Comment = FrameComments.Warning(Comment),
                        Original =
                        {
                            Status = Status, Id = DocumentId, Folder = {RelativePath = RelativePath}, File =
                            {
                                Extension = Extension,
                                Name = Name
                            },
                            Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                            DocumentCategory =
                            {
                                Id = DocumentType,
                            },
                            Created = {At = Created, By = PolymorphicIds.FromUser(CreatedByStaffId)},
                            Updated = {At = LastModified, By = PolymorphicIds.FromUser(ModifiedByStaffId)}
                        },
                        Source = {Content = RawContent}
                    }.Create();
                }

                if (Include_DocumentFileVersion.IsEnabled() || FlagOptions.IsEnabled(Include_MatterNote))
                {
                    // Indexes are attached in the order the API returns the versions, then the
                    // list is reversed. For versions A, B, C the loop visits C(2), B(1), A(0), so
                    // the index stays the DisplayOrder and id suffix while the last listed version
                    // is handled first.
                    var DocumentVersions = ((await Client.DocumentVersion.ListAsync(
                        DocumentItem.Document.RecordId).DefaultAwait())?.DocumentVersions?.DocumentVersion)
                        .EmptyIfNull().WithIndexes().Reverse().ToList();

                    // Goes false after the first loop pass, so content download and note creation
                    // are limited to the first version visited.
                    var IncludesContent = true;

                    foreach (var (I, Value) in DocumentVersions)
                    {
                        var Path = string.Empty;
                        var Content = string.Empty;

                        Exception? Exception = null;

                        // The keys are download extensions and the values are destination file
                        // names, so FileName in the next loop holds an extension.
                        var DownloadFileNames = GetDownloadFileNames(DocumentItem.Document, Value, I);

                        // Case-insensitive collections make paths and extensions that differ only
                        // in letter case count as one.
                        var Files = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
                        var DestinationFileNames =
                            new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
                        if (Include_DocumentContent.IsEnabled())
                        {
                            foreach (var (FileName, DownloadFileName) in DownloadFileNames)
                            {
                                // Destination layout is root, matter id, the sanitized folder
                                // names, and then the version-specific file name.
                                var DestinationFilePath = this.Include_DocumentContent.JoinPath(
                                    [
                                        Frame.RootLocation,
                                        MatterId,
                                        .. FolderNames.SafeFilePath(),
                                        DownloadFileName
                                    ]
                                );

                                Files.Add(DestinationFilePath);
                                DestinationFileNames[FileName] = DestinationFilePath;
                            }

                            // When any candidate destination already exists, it is taken as the
                            // content path and the download further down is skipped.
                            var ExistingPath = Files
                                .Where(x => File.Exists(x)).FirstOrDefault();

                            if (ExistingPath.IsNotBlank())
                            {
                                Path = ExistingPath;
                            }

                            // Content is fetched for the version when the version option accepts
                            // it, or, for matter notes, when notes are included and this is the
                            // first version visited.
                            if (Include_DocumentFileVersion.Includes_Version(IncludesContent) ||
                                FlagOptions.IsEnabled(Include_MatterNote) && IsMatterNote && IncludesContent)
                            {
                                try
                                {
                                    if (Path.IsBlank())
                                    {
                                        // The candidate extensions are passed longest first. The
                                        // first key of the returned dictionary then picks the
                                        // matching destination from DestinationFileNames.
                                        var Files2 = await Client.DocumentBlob.TryDownloadAnyAsync(Value.DocumentVersionId,
                                                DownloadFileNames.Keys.OrderByDescending(x => x.Length).ToArray())
                                            .DefaultAwait();

                                        if (Files2.Count > 0)
                                        {
                                            var DictionaryKey = Files2.Keys.First();
                                            // The downloaded file object is disposed when this
                                            // block ends, after its content has been read and it
                                            // has been moved.
                                            using var File = Files2[DictionaryKey];

                                            Path = DestinationFileNames[DictionaryKey];
                                            Content = GetContent(IsMatterNote, File.FullPath);

                                            if (Path.IsNotBlank())
                                            {
                                                // Moves the temporary download onto the destination
                                                // path, which later version and note frames refer
                                                // to.
                                                File2.Move(File.FullPath, Path, true, true);
                                            }
                                            else
                                            {
                                                throw FrameExceptions.MissingDocumentContent();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        Content = GetContent(IsMatterNote, Path);
                                    }
                                }
                                catch (Exception E)
                                {
                                    // Errors from download, lookup or move are not rethrown. They
                                    // are kept for the yield below and for the version frame's
                                    // status.
                                    Exception = E;
                                }

                                // Yields the caught exception, or null when there was none,
                                // straight into the output stream whenever a content fetch was
                                // attempted.
                                yield return Exception;
                            }
                        }

                        if (Include_DocumentFileVersion.Includes_Version(IncludesContent))
                        {
                            // Uses the first non-blank of the two size fields. A value that cannot
                            // be parsed as a long becomes null, and zero is mapped to null by the
                            // next line.
                            var MetaContentSize =
                                new[] {Value.BinaryFileSize1, Value.BinaryFileSize2}.WhereIsNotBlank()
                                    .FirstOrDefault().Parse()
                                    .AsLong().TryGetValue();
                            if (MetaContentSize is 0) MetaContentSize = null;

                            yield return new Frame<DocumentFileVersionPacket>
                            {
                                Original =
                                {
                                    Status = Status,
                                    Id = GetDocumentFileVersionId(MatterId, DocumentItem.Matter.MatterId,
                                        DocumentItem.Document.RecordId,
                                        I),
                                    DisplayOrder = I,
                                    Content = {FromPath = Path},
                                    DocumentFile = {Id = DocumentId},
                                    Created =
                                    {
                                        At = Value.Date.Parse().AsDateTimeOffset().TryGetValue(),
                                        By = PolymorphicIds.FromUser(GetUserId(Value.UserId))
                                    },
                                    Meta = {ContentSize = MetaContentSize}
                                },
                                Source = {Content = Serialize(Value)}
                            }.Create().WithStatus(Exception);
                        }

                        // A note frame needs note inclusion, a matter-note document, the first
                        // version visited and non-empty text. Since GetContent swallows read
                        // errors, an unreadable file skips the note.
                        if (FlagOptions.IsEnabled(Include_MatterNote) && IsMatterNote && IncludesContent
                            && Content.IsNotBlank()
                           )
                        {
                            var SubjectName = DocumentItem.Document.Name ?? string.Empty;
                            var Message = Content;

                            // The note reuses the document's id and its created and modified data,
                            // not the version's.
                            yield return new Frame<NotePacket>
                            {
                                Original =
                                {
                                    Status = Status, Id = DocumentId, Subject = SubjectName,
                                    Description = TextMember.FromHtml(Message),
                                    Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
                                    Created =
                                    {
                                        By = PolymorphicIds.FromUser(CreatedByStaffId),
                                        At = Created
                                    },
                                    Updated =
                                    {
                                        By = PolymorphicIds.FromUser(ModifiedByStaffId),
                                        At = LastModified
                                    }
                                }
                            }.Create();
                        }

                        IncludesContent = false; // include the content only for the top-most version of the document
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds one destination name per download extension. Each name is AggregateId(RecordId,
    /// version index), plus the separator constant and the extension when the extension is not
    /// blank. For example, version index 2 with extension "pdf" gives AggregateId(RecordId, "2")
    /// followed by the separator and "pdf".
    /// </summary>
    protected static Dictionary<string, string> GetDownloadFileNames(Document Document,
        DocumentVersions.DocumentVersion Version, int VersionNumber)
    {
        var Result = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);

        foreach (var Extension in Document.GetDownloadExtensions(Version))
        {
            var FileName = Frame.AggregateId(
                Document.RecordId ?? string.Empty,
                $"{VersionNumber}"
            );

            if (Extension.IsNotBlank()) FileName += Warnings.METADATA_Filename_has_extension_in_last_part_divided_by_char + Extension;

            // Extensions differing only in case share one dictionary entry, and the later one
            // overwrites the earlier.
            Result[Extension] = FileName;
        }

        return Result;
    }

    protected override async IAsyncEnumerable<DocumentContentItem> GetItemsAsync(CancellationToken Token)
    {
        // Each cached matter package is expanded into its folder and document items in the order
        // DocumentContentItems.List returns them.
        await foreach (var Item in Cache.DefaultAwait())
        {
            foreach (var Descendant in DocumentContentItems.List(Item))
            {
                yield return Descendant;
            }
        }
    }

    /// <summary>
    /// Reads file text only for matter notes, because other documents never need their content as a
    /// string. Any read failure is ignored and yields an empty string.
    /// </summary>
    internal static string GetContent(bool IsMatterNote, string ContentPath)
    {
        var Result = string.Empty;
        if (IsMatterNote)
        {
            try
            {
                Result = File.ReadAllText(ContentPath);
            }
            catch (Exception Exception)
            {
                Exception.Ignore();
            }
        }

        return Result;
    }
}
