/*
 * Turns one legacy document file record into migration packets: a document file packet, version
 * packets and one note per version, each part emitted only when its include switch is enabled.
 * Versions are loaded from the legacy database and linked into a parent/child tree by version
 * guid. They then get hierarchical display-order numbers and are emitted flattened in that order.
 * When version output is on but no versions exist, a single version is built from the file's own
 * relative path instead. Content paths are rooted under the file's system directory when one is
 * found.
 */
using UniversalMigrator.Extract.MatterSphere.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MatterSphere.Agents;

internal class MatterDocumentFileAgent : Agent<DocumentFile, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required MatterDocumentFolderTreeContextCache DocumentTreeCache { protected get; init; }
    public required PicklistItemLookup_ByTypeByCodeByCulture Picklists { protected get; init; }
    public required SystemDirectoryCache SystemDirectories { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DocumentFile Input, QueryExtractorInputContext InputContext)
    {
        // This id is also the DocumentFile id on every version packet and the id of the single
        // fallback version.
        var id = AgentExtensions.GetDocumentFileId(Input.Id);
        // Root is null when the system directory id is not cached; GetContentPath then returns
        // paths as given.
        var root = SystemDirectories.ById.TryGetValue(Input.SystemDirectoryId, default);
        var status = default(PacketStatus);

        // Deleted is checked after Archived, so a record flagged both ends up Deleted; with
        // neither flag the default status remains.
        if (Input.IsArchived) status = PacketStatus.Archived;
        if (Input.IsDeleted) status = PacketStatus.Deleted;

        #region documentIds & relative paths

        if (Include_DocumentFile.IsEnabled())
        {
            // Files without a folder guid, or whose (matter, folder) pair is missing or null in
            // the cache, keep the empty folder name.
            var folderPath = FolderNames.EmptyFolderName;
            if (Input.FolderGuid is { } folderGuid
             && DocumentTreeCache.ById.TryGetValue((Input.MatterId, folderGuid), out var treeContext)
             && treeContext is not null)
            {
                folderPath = FolderNames.JoinFolderName(treeContext.FolderStack);
            }

            var (fileName, extension) = FileNames.DeduplicateExtension(Input.Description, Input.Extension);

            // Parent links the file to its matter packet; WithMeta attaches metadata from the
            // input record using TargetTimeZone.
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Status = status,
                    Id = id,
                    ReferenceCode = $"{Input.Id}",
                    Folder = { RelativePath = folderPath },

                    File =
                    {
                        Name = fileName,
                        Extension = extension
                    },

                    Parent = AgentExtensions.GetMatterId(Input.MatterId).From(MigrationDbContextTables.MatterPacket),
                    DocumentCategory = { Id = Input.DocumentCategoryId.GetDocumentCategoryId() },
                    Created = { OnBehalfOf = Input.Authored_By.GetUserId().FromUser() },
                }
            }
            .WithMeta(Input, TargetTimeZone)
            .Create();
        }

        #endregion
        #region versions

        // The tree is loaded when either versions or notes are requested, since both later
        // sections iterate it; otherwise it stays empty.
        var versionTree = new List<DocumentVersionTreeNode>();
        if (Include_DocumentFileVersion.IsEnabled() || Include_DocumentFileVersionNote.IsEnabled())
        {
            Dictionary<Guid, DocumentVersionTreeNode> finalNodesById = await GetVersionTreeAsync(Input.Id).DefaultAwait();
            // Sorting by the computed hierarchical DisplayOrder flattens the tree so each parent
            // precedes its descendants and siblings keep their legacy order.
            versionTree = [.. finalNodesById.Values.OrderBy(x => x.DisplayOrder)];
        }

        // With no stored versions, one version is made from the file's own path, sharing the
        // file's id, DisplayOrder 1 and ReferenceCode main; a blank path produces nothing.
        if (Include_DocumentFileVersion.IsEnabled() && versionTree.IsEmpty())
        {
            var finalPath = GetContentPath(root, Input.RelativePath);

            if (finalPath.IsNotBlank())
            {
                yield return new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Status = status,
                        Id = id,
                        DisplayOrder = 1,
                        ReferenceCode = "main",
                        Content = { FromPath = finalPath },
                        DocumentFile = { Id = id },
                        Created = { OnBehalfOf = Input.Authored_By.GetUserId().FromUser() },
                    }
                }
                .WithMeta(Input, TargetTimeZone)
                .Create();
            }
        }

        #endregion
        #region document file versions

        if (Include_DocumentFileVersion.IsEnabled())
        {
            foreach (var node in versionTree)
            {
                string finalPath = GetContentPath(root, node.Version.RelativePath);
                // The version matching CurrentVersionId is marked Current; the other versions are
                // not.
                PacketStatus packetStatus = node.Version.VersionId == Input.CurrentVersionId ? PacketStatus.Current : PacketStatus.None;

                // Deleted overrides Current, so a deleted current version is emitted as Deleted.
                if (node.Version.IsDeleted)
                {
                    packetStatus = PacketStatus.Deleted;
                }

                yield return new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Status = packetStatus,
                        Id = AgentExtensions.GetDocumentVersionId(node.Version.Id),
                        DisplayOrder = node.DisplayOrder,
                        ReferenceCode = node.Version.ReferenceCode,
                        Content = { FromPath = finalPath },
                        DocumentFile = { Id = id },
                        ParentVersion = { Id = AgentExtensions.GetDocumentVersionId(Input.Id, node.Version.ParentDocumentFileVersionId) },
                    }
                }
                .WithMeta(node.Version, TargetTimeZone)
                .Create();
            }
        }

        #endregion
        #region comments

        if (Include_DocumentFileVersionNote.IsEnabled())
        {
            foreach (var node in versionTree)
            {
                // Each note reuses its version's packet id and names that version packet as its
                // parent; CreateIfValid decides from the comment text whether a packet is
                // produced.
                var finalParentId = AgentExtensions.GetDocumentVersionId(node.Version.Id);
                var finalParentType = MigrationDbContextTables.DocumentFileVersionPacket;
                yield return new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = finalParentId,
                        Description = TextMember.FromText(node.Version.Comments),
                        Parent = PolymorphicIds.From(finalParentId, finalParentType)
                    }
                }
                .CreateIfValid();
            }
        }

        #endregion
    }

    /// <summary>
    /// Prefixes a relative path with the system directory's full path. A missing root, a blank root
    /// path, or a path already starting with a backslash is returned unchanged. For example, with a
    /// root of \\srv\docs, "A\1.doc" goes through JoinPath, while "\A\1.doc" is kept as is.
    /// </summary>
    private string GetContentPath(SystemDirectory? Root, string RelativePath)
    {
        var ret = RelativePath;
        if (Root?.FullPath is { } root
         && root.IsNotBlank()
         && !RelativePath.AsText().StartsWith(@"\"))
        {
            ret = root.JoinPath(RelativePath);
        }
        return ret;
    }

    /// <summary>
    /// Every version gets a node keyed by VersionId, a later duplicate VersionId replacing the
    /// earlier node. Each node is added to its parent's Children when the parent id is found in the
    /// same set; nodes with no parent id or an unknown parent become roots. The returned dictionary
    /// holds all nodes, not only roots, with DisplayOrder filled in.
    /// </summary>
    private async Task<Dictionary<Guid, DocumentVersionTreeNode>> GetVersionTreeAsync(long DocumentFileId)
    {
        Dictionary<Guid, DocumentVersionTreeNode> ret = [];
        List<DocumentFileVersion> fileVersions = await LegacyDb.ListVersionsByDocumentFileAsync(DocumentFileId).ToListAsync().DefaultAwait();

        foreach (var version in fileVersions)
        {
            ret[version.VersionId] = new DocumentVersionTreeNode { Version = version };
        }

        List<DocumentVersionTreeNode> unparentedNodes = [];
        foreach (var node in ret.Values)
        {
            if (node.Version.ParentDocumentFileVersionId is { } parentId
             && ret.TryGetValue(parentId, out var parentNode))
            {
                parentNode.Children.Add(node);
            }
            else
            {
                unparentedNodes.Add(node);
            }
        }

        ApplyOrder(unparentedNodes);

        return ret;
    }

    private void ApplyOrder(List<DocumentVersionTreeNode> Nodes)
    {
        // Top-level versions are spaced 10^18 apart, starting from prefix 0.
        var multiplier = 1_000_000_000_000_000L;
        var prefix = (long)0;
        ApplyOrder(Nodes, multiplier, prefix);
    }

    private void ApplyOrder(List<DocumentVersionTreeNode> Nodes, long Multiplier, long Prefix)
    {
        // Each level down uses a step 100 times smaller, so a node's number is its parent's number
        // plus its sibling index times that step. A root at index 2 gets 2×10^18, its child at
        // index 3 gets 2×10^18 + 3×10^16, and a grandchild at index 1 adds 10^14 more; fewer than
        // 100 siblings per level keep ranges apart.
        var newMultiplier = Multiplier / 100;
        // Siblings are indexed in order of their legacy DisplayOrder before numbering.
        foreach (var (i, node) in Nodes.OrderBy(x => x.Version.DisplayOrder).WithCounts())
        {
            var finalDisplayOrder = (Multiplier * i) + Prefix;
            node.DisplayOrder = finalDisplayOrder;

            if (node.Children.Any())
            {
                ApplyOrder(node.Children, newMultiplier, finalDisplayOrder);
            }
        }
    }
}
