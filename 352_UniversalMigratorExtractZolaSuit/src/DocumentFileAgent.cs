/*
 * Turns each cached document file record into migration frames: a document file packet, then one
 * version packet per selected version with its content downloaded to a cache path, error frames
 * for failed downloads, and optional note packets. GetItemsAsync supplies the records from Cache,
 * and ConvertItemAsync handles one record at a time. Each part is gated by its include switch. The
 * version list is the input alone, the input's whole version history from the API, or that history
 * without the input. Conflicts decides whether a record gets its own file aggregate or shares the
 * one for its document group.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class DocumentFileAgent
 : Agent<DocumentFileJson, Include_Any>
{
    /// <summary>
    /// Gates emission of the document file packet in ConvertItemAsync.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile
    {
        protected get;
        init;
    }

    /// <summary>
    /// Gates the version loop; its current and historical flags decide which versions are listed.
    /// </summary>
    public required Include_DocumentFileVersion Include_DocumentFileVersion
    {
        protected get;
        init;
    }

    /// <summary>
    /// Gates note packets, which are only built for versions that have a comment.
    /// </summary>
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote
    {
        protected get;
        init;
    }

    /// <summary>
    /// Builds the full cache path where each version's downloaded content is stored.
    /// </summary>
    public required Include_DocumentContent_CachePath Include_DocumentContent
    {
        protected get;
        init;
    }

    /// <summary>
    /// Source of the records returned by GetItemsAsync.
    /// </summary>
    public required DocumentFileApiCache Cache
    {
        protected get;
        init;
    }

    /// <summary>
    /// Folder lookup used to turn a record's FolderId into a relative path.
    /// </summary>
    public required DocumentFolderApiCache Folders
    {
        protected get;
        init;
    }

    /// <summary>
    /// Keyed by DocumentGroupId; a hit means the group has an entry that the record is compared
    /// against.
    /// </summary>
    public required DocumentFileApiCache_ByDocumentGroup_Conflicted Conflicts
    {
        protected get;
        init;
    }

    protected override async IAsyncEnumerable<object?> ConvertItemAsync
    (
        DocumentFileJson Input,
        AgentContext InputContext
    )
    {
        // The base aggregate id depends only on the document group, so records of one group share
        // a file packet unless the conflict check below changes it.
        var AggregateId = Frame.AggregateId(MigrationDbContextTables.DocumentFilePacket, $"{Input.DocumentGroupId}");

        // Returns null when the group has no conflict entry.
        var Conflicted = Conflicts.ById.TryGetValue(Input.DocumentGroupId, null);

        // When the group's entry is a different record from this input, the id is extended with
        // the version table and DocumentId, so this record gets its own file aggregate.
        if (Conflicted is not null && Conflicted != Input)
        {
            AggregateId = Frame.AggregateId(AggregateId, MigrationDbContextTables.DocumentFileVersionPacket, $"{Input.DocumentId}");
        }

        if (Include_DocumentFile.IsEnabled())
        {
            // Null name or extension becomes an empty string, so the packet never carries null
            // file parts.
            var RelativePath = FolderPath(Folders, Input.FolderId);

            var FileName = Input.DocumentName ?? Empty.String;

            var FileExtension = Input.Extension ?? Empty.String;

            var DocumentFilePacket = new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = AggregateId,
                    Folder =
                    {
                        RelativePath = RelativePath
                    },
                    File =
                    {
                        Name = FileName,
                        Extension = FileExtension
                    },
                    Parent = $"{Input.MatterId}".From(MigrationDbContextTables.MatterPacket),
                    Updated =
                    {
                        By = $"{Input.LastUpdatedById}".FromUser()
                    }
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }.Create();

            // Yielded before any version packet, so the file precedes the versions that reference
            // it.
            yield return DocumentFilePacket;
        }

        if (Include_DocumentFileVersion.IsEnabled())
        {
            var DocumentFileJsons = new List<DocumentFileJson>();

            var IsHistorical = Include_DocumentFileVersion.Includes_Historical();

            var IsCurrent = Include_DocumentFileVersion.Includes_Current();

            // Current only: the input record is the sole version and no API call is made.
            if (IsCurrent && !IsHistorical)
            {
                DocumentFileJsons.Add(Input);
            }
            else
            {
                var Versions = new List<DocumentFileJson>();

                // A version that parses to exactly 1 has no history, so the API call is skipped;
                // unparseable text becomes 0 and still triggers the call. For example, "1" gives
                // [Input], while "3" lists versions from the API.
                if (Input.Version.Parse().AsLong().GetValue(0) == 1)
                {
                    Versions.Add(Input);
                }
                else
                {
                    Versions = await InputContext.ApiClient
                        .DocumentFile
                        .ListVersionsAsync(Input.MatterId, Input.DocumentGroupId)
                        .ToListAsync()
                        .DefaultAwait();
                }

                // Both flags keep every version. Historical alone drops the entry whose DocumentId
                // matches the input, i.e. the current one.
                if (IsCurrent && IsHistorical)
                {
                    DocumentFileJsons.Add(Versions);
                }
                else if (IsHistorical)
                {
                    DocumentFileJsons.Add(Versions.Where(x => x.DocumentId != Input.DocumentId));
                }
            }

            foreach (var DocumentFileJson in DocumentFileJsons)
            {
                // Version ids are nested under the file aggregate id, so they follow any conflict
                // extension made above.
                var DocumentVersionId = Frame.AggregateId(AggregateId, $"{DocumentFileJson.DocumentId}");

                // An unparseable version number gives DisplayOrder 0.
                var DisplayOrder = DocumentFileJson.Version.Parse().AsLong().GetValue(0);

                DateTimeOffset? Created_At = default;

                DateTimeOffset? Updated_At = default;

                // Timestamps stay null when the text does not parse.
                if (DocumentFileJson.CreatedTime.Parse().AsDateTimeOffset().TryGetValue(default(DateTimeOffset?)) is { } _Created_At)
                {
                    Created_At = _Created_At;
                }

                if (DocumentFileJson.LastUpdateDate.Parse().AsDateTimeOffset().TryGetValue(default(DateTimeOffset?)) is { } _Updated_At)
                {
                    Updated_At = _Updated_At;
                }

                // The path is the content table name, then the group id split into folder
                // segments, then a file name joining the group id with "DocumentId.Extension". The
                // group comes from the input, not from the version.
                var FullPath = Include_DocumentContent.JoinPath
                (
                    [
                        MigrationDbContextTables.DocumentContentPacket,
                        ..DocumentContentPacket.FolderizeId(Input.DocumentGroupId),
                        Frame.AggregateId($"{Input.DocumentGroupId}", $"{DocumentFileJson.DocumentId}.{DocumentFileJson.Extension}")
                    ]
                );

                var DocumentFileComparer = new DocumentFileComparer
                {
                    FullPath = FullPath,
                    Created_At = Created_At,
                    Updated_At = Updated_At
                };

                // The download is passed as a delegate rather than started here. The call hands
                // back an exception value instead of throwing.
                var Exception = await DocumentFileComparer
                    .AcquireAsync(() => InputContext.ApiClient.DocumentFile.DownloadAsync(DocumentFileJson.DocumentId))
                    .DefaultAwait();

                // Error frames for a failed acquire are yielded before the version packet, and
                // WithStatus records the same exception on it.
                foreach (var ErrorFrame in Frame.FromExceptions(Exception, DocumentVersionId, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return ErrorFrame;
                }

                var DocumentFileVersionPacket = new Frame<DocumentFileVersionPacket>()
                {
                    Original =
                    {
                        Id = DocumentVersionId,
                        DisplayOrder = DisplayOrder,
                        Content =
                        {
                            FromPath = FullPath
                        },
                        DocumentFile =
                        {
                            Id = AggregateId
                        },
                        Created =
                        {
                            At = Created_At
                        },
                        Updated =
                        {
                            At = Updated_At,
                            By = $"{DocumentFileJson.LastUpdatedById}".FromUser()
                        }
                    },
                    Source =
                    {
                        Content = Serialize(DocumentFileJson),
                        View_Url = GetViewUrl(DocumentFileJson)
                    }
                }.Create().WithStatus(Exception);

                yield return DocumentFileVersionPacket;

                if (Include_DocumentFileVersionNote.IsEnabled() && DocumentFileJson.HasComment)
                {
                    // The comment is fetched with the input's MatterId and the version's
                    // DocumentId.
                    var Comment = await InputContext
                        .ApiClient.DocumentComment.GetAsync
                        (
                            Input.MatterId,
                            DocumentFileJson.DocumentId
                        )
                        .DefaultAwait();

                    var DocumentFileVersionNotePacket = new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(MigrationDbContextTables.NotePacket, DocumentVersionId),
                            Description = TextMember.FromText
                            (
                                Comment
                            ),
                            Parent = DocumentVersionId.From(MigrationDbContextTables.DocumentFileVersionPacket)
                        }
                    }.CreateIfValid();

                    yield return DocumentFileVersionNotePacket;
                }
            }
        }
    }

    /// <summary>
    /// The record stream is simply Cache itself.
    /// </summary>
    protected override IAsyncEnumerable<DocumentFileJson> GetItemsAsync
    (
        CancellationToken Token = new CancellationToken()
    )
    {
        return Cache;
    }
}
