/*
 * Turns one legacy document record into migration packets: the document file, its custom field
 * values, each version, and a note per version. Versions, modify history and folder locations are
 * first loaded from the legacy database. The same set of packets is then emitted once per folder
 * location, or once under an unfiled fallback when the document has no location. Include settings
 * switch each packet kind on or off, while the document server and folder caches resolve content
 * paths and folder stacks. Packets are yielded parent first, so a file precedes its custom values
 * and each version precedes its note.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.IManage.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManage.Agents;

internal partial class DocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    /// <summary>
    /// Each Include setting gates one packet kind in ConvertItemAsync. The version setting also
    /// filters which versions are walked, which decides which versions get notes as well.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    /// <summary>
    /// The contact and matter custom table settings are passed to AgentHelpers.GetMatterId to find
    /// the matter that becomes the parent of an unfiled document.
    /// </summary>
    public required Include_Contact_CustomTableId Include_Contact_CustomTableId { protected get; init; }
    public required Include_Matter_CustomTableId Include_Matter_CustomTableId { protected get; init; }
    /// <summary>
    /// DocumentServers turns a version's virtual path into an absolute content path, and
    /// FolderCache builds the folder stack for each location.
    /// </summary>
    public required DocumentServerCache DocumentServers { protected get; init; }
    public required LazyDocumentFolderCache FolderCache { protected get; init; }
    public required FileTypeCache FileTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        // Sorting by version number makes First the original version and Last the newest. An empty
        // list makes First throw, so each document is expected to have at least one version.
        var allVersions = await LegacyDb
            .ListDocumentVersionsAsync(Input.Id)
            .OrderBy(x => x.Version)
            .ToListAsync();
        var firstVersion = allVersions.First();
        var latestVersion = allVersions.Last();
        // Only documents whose first version is of the Document kind are migrated. Any other kind
        // ends the stream with no packets.
        if (firstVersion.Kind is not DocumentFileVersionKind.Document)
        {
            yield break;
        }
        // The file's name and extension come from the newest version, so a renamed document
        // carries its latest name.
        GetNameExt(latestVersion, out var fileName, out var fileExt);

        var allHistory = await LegacyDb
            .ListHistoryAsync(Input.Id)
            .ToListAsync();
        // Only modify-type history entries count as edits, so other history entries never decide
        // who updated a version.
        var modifyHistory = allHistory
            .Where(x => DocumentHistoryTypes.IsModify(x.Type))
            .ToList();
        // For each version, the entry with the highest Id is kept as the latest edit. For example,
        // entries 10 and 14 on version 2 leave 14, whose UserId becomes the Updated By of version
        // 2.
        var latestHistoryByVersion = modifyHistory
            .GroupBy(x => x.Version)
            .ToImmutableDictionary(
                x => x.Key,
                x => x.OrderByDescending(y => y.Id).First()
            );
        // The newest version may have no modify entry. The result is then null, and Updated By is
        // built from a null user id.
        var latestVersionHistory = latestHistoryByVersion.TryGetValue(latestVersion.Version);

        var allLocations = await LegacyDb
            .ListLocationsAsync(Input.Id)
            .ToListAsync();
        var getLocations = new List<GetFolderResult>();
        // A document with no folder location still gets one fallback entry in the unfiled folder,
        // with a null Location. Its parent is the matter when GetMatterId returns a non-blank id;
        // otherwise the parent id and type stay empty.
        if (allLocations.IsEmpty())
        {
            var parentType = "";
            var parentId = "";
            var matterId = AgentHelpers.GetMatterId(latestVersion, Include_Contact_CustomTableId, Include_Matter_CustomTableId);
            if (matterId.IsNotBlank())
            {
                parentId = matterId;
                parentType = MigrationDbContextTables.MatterPacket;
            }
            GetFolderResult fallback = new()
            {
                Location = null,
                Path = new RelativeFolderStackResult
                {
                    FolderStack_Absolute = ImmutableArray<DocumentFolder>.Empty,
                    FolderStack_Relative = ImmutableArray<DocumentFolder>.Empty,
                    FolderStack_Relative_Path = FolderNames.UnfiledFolderName,
                    Parent = null,
                    Parent_Id = parentId,
                    Parent_Type = parentType,
                }
            };
            getLocations.Add(fallback);

        }
        else
        {
            // Each location resolves its own folder stack, so a document filed in three folders
            // produces three sets of packets.
            foreach (var location in allLocations)
            {
                var result = await AgentHelpers.GetFolderStackAsync(location.FolderId, FolderCache);
                GetFolderResult item = new()
                {
                    Location = location,
                    Path = result,
                };
                getLocations.Add(item);
            }
        }

        foreach (var location in getLocations)
        {
            // The fallback keys its packets on the document id, while real locations key on the
            // location id. This keeps the packet sets of one document distinct.
            var documentFileId = location.Location is null
                ? AgentHelpers.GetDocumentFileId(Input.Id)
                : AgentHelpers.GetDocumentLocationId(location.Location.Id);
            if (Include_DocumentFile.IsEnabled())
            {
                // Creation data comes from the first version and the update time from the newest.
                // The updating user is taken from the newest version's latest modify history.
                var original = new Frame<DocumentFilePacket>
                {
                    Original =
                    {
                        Id = documentFileId,
                        ReferenceCode = $"{Input.Id}",
                        Folder =
                        {
                            RelativePath = location.Path.FolderStack_Relative_Path,
                        },
                        File =
                        {
                            Name = fileName,
                            Extension = fileExt,
                        },
                        Parent = PolymorphicIds.From(location.Path.Parent_Id, location.Path.Parent_Type),
                        DocumentCategory =
                        {
                            Id = AgentHelpers.GetDocumentCategoryId(latestVersion.DocumentCategory1Id, latestVersion.DocumentCategory2Id),
                        },
                        Created =
                        {
                            At = firstVersion.Created_At,
                            By = PolymorphicIds.FromUser(AgentHelpers.GetUserId(firstVersion.Created_By)),
                            OnBehalfOf = PolymorphicIds.FromUser(AgentHelpers.GetUserId(firstVersion.Created_OnBehalfOf)),
                        },
                        Updated =
                        {
                            At = latestVersion.Updated_At,
                            By = PolymorphicIds.FromUser(AgentHelpers.GetUserId(latestVersionHistory?.UserId)),
                        },
                    },
                }.Create();
                yield return original;
            }
            if (Include_DocumentFileCustomFieldValue.IsEnabled())
            {
                foreach (var (customValueIndex, customValue) in AgentHelpers.GetCustomValues(latestVersion))
                {
                    var customValueId = AgentHelpers.GetCustomId(customValueIndex);
                    var original = new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(documentFileId, $"{customValueIndex}"),
                            Value = customValue,
                            Parent = PolymorphicIds.From(documentFileId, MigrationDbContextTables.DocumentFilePacket),
                            CustomFieldDefinition =
                            {
                                Id = customValueId,
                            },
                        },
                    }.Create();
                    yield return original;
                }
            }

            // Filter runs whether or not version packets are enabled, so it also limits which
            // versions produce notes.
            foreach (var version in Include_DocumentFileVersion.Filter(allVersions))
            {
                // Version ids combine the file id with the version number. For example, version 3
                // under file id X becomes the aggregate of X and "3".
                var documentFileVersionId = Frame.AggregateId(documentFileId, $"{version.Version}");
                var versionFilePath = DocumentServers.Values.AbsolutePath(version.VirtualPath);
                GetNameExt(version, out var versionFileName, out var versionFileExt);
                // This version's Updated By follows its own latest modify entry, not the newest
                // version's.
                var latestHistory = latestHistoryByVersion.TryGetValue(version.Version);
                if (Include_DocumentFileVersion.IsEnabled())
                {
                    var original = new Frame<DocumentFileVersionPacket>
                    {
                        Original =
                        {
                            Id = documentFileVersionId,
                            DisplayOrder = version.Version,
                            ReferenceCode = $"{version.Version}",
                            Content =
                            {
                                FromPath = versionFilePath,
                            },
                            File =
                            {
                                Name = versionFileName,
                                Extension = versionFileExt,
                            },
                            DocumentFile =
                            {
                                Id = documentFileId,
                            },

                            Created =
                            {
                                At = version.Created_At,
                                By = PolymorphicIds.FromUser(AgentHelpers.GetUserId(version.Created_By)),
                                OnBehalfOf = PolymorphicIds.FromUser(AgentHelpers.GetUserId(version.Created_OnBehalfOf)),
                            },
                            Updated =
                            {
                                At = version.Updated_At,
                                By = PolymorphicIds.FromUser(AgentHelpers.GetUserId(latestHistory?.UserId)),
                            },
                        },
                    }.Create();
                    yield return original;
                }
                if (Include_DocumentFileVersionNote.IsEnabled())
                {
                    // The note reuses the version's id and points at the version as its parent. It
                    // is built with CreateIfValid instead of Create, and whatever that returns is
                    // yielded.
                    var original = new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = documentFileVersionId,
                            Description = version.Comments.FromText(),
                            Parent = PolymorphicIds.From(documentFileVersionId, MigrationDbContextTables.DocumentFileVersionPacket),
                        },
                    }.CreateIfValid();
                    yield return original;
                }
            }
        }
    }

    /// <summary>
    /// Pairs a resolved folder stack with the legacy location it came from. Location is null for
    /// the unfiled fallback.
    /// </summary>
    private record GetFolderResult : DisplayRecord
    {
        public required RelativeFolderStackResult Path { get; init; }
        public required DocumentLocation Location { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // Adds the folder stack to the base debugger display, so the resolved path shows when
            // inspecting a result.
            return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Path);
        }
    }
}
