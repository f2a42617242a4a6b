/*
 * Walks a LaserFiche document tree from the top-level folder down and turns every node it reaches
 * into migration packets. GetItemsAsync keeps a stack of child listings and merges them
 * concurrently. Each yielded DocumentTreeContext carries one item (a node, a custom field value, a
 * tag link or an error) plus the folder path, UI path and object path built on the way down. It
 * also carries the client or matter parent and category inherited from ancestors. ConvertItemAsync
 * then dispatches each context on the type of its Content. It emits file, folder, note, version,
 * custom field value and tag relation packets, or passes an exception through.
 */
using System.Collections.Concurrent;
using System.Collections.Immutable;
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LaserFiche.Agents;

/// <summary>
/// Agent that lists document tree contexts and converts each one into zero or more output objects;
/// the required members are set once at construction and read by both the listing and the
/// conversion side.
/// </summary>
internal class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
{
    /// <summary>
    /// The Include_ members decide which packet kinds are produced and, in GetItemsAsync, which
    /// branches of the tree are listed at all.
    /// </summary>
    public required Include_DocumentFolder Include_DocumentFolder { protected get; init; }
    public required Include_DocumentFolderNote Include_DocumentFolderNote { protected get; init; }
    public required Include_DocumentFolderCustomFieldValue Include_DocumentFolderCustomFieldValue { protected get; init; }
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required Include_DocumentFileVersionCustomFieldValue Include_DocumentFileVersionCustomFieldValue { protected get; init; }
    public required Include_TagRelatedDocumentFile Include_TagRelatedDocumentFile { protected get; init; }
    public required Include_TagRelatedDocumentFolder Include_TagRelatedDocumentFolder { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }
    /// <summary>
    /// Definition cache used to find a custom field's kind and id when formatting values, and to
    /// spot Preset fields that need a preset id instead of raw text.
    /// </summary>
    public required CustomFieldDefinitionCache PropertyCache { protected get; init; }
    public required StorageVolumeCache VolumeCache { protected get; init; }
    /// <summary>
    /// The resolved client, matter and document category definitions are matched by id against each
    /// node's field values to pick the node's parent and category.
    /// </summary>
    public required ResolvedClientCustomFieldDefinition ClientProperty { protected get; init; }
    public required ResolvedMatterCustomFieldDefinition MatterProperty { protected get; init; }
    public required ResolvedDocumentCategoryCustomFieldDefinition DocumentCategoryProperty { protected get; init; }

    /// <summary>
    /// Content of any type not matched here, null included, leaves Output as the empty sequence, so
    /// that context produces nothing.
    /// </summary>
    protected override IAsyncEnumerable<Object> ConvertItemAsync(DocumentTreeContext Input, QueryExtractorInputContext InputContext)
    {
        var Output = AsyncEnumerable.Empty<Object>();

        switch (Input.Content)
        {
            case DocumentNode A:
                Output = ConvertItemAsync(A, Input, InputContext);
                break;
            case DocumentNodeCustomFieldValue A:
                Output = ConvertItemAsync(A, Input, InputContext);
                break;
            case TagRelatedDocumentNode A:
                Output = ConvertItemAsync(A, Input, InputContext);
                break;
            case Exception A:
                Output = ConvertItemToExceptionAsync(A, Input, InputContext);
                break;
        }

        return Output;
    }

    /// <summary>
    /// Returns the node's migration id and the packet table that matches its kind; for example a
    /// Folder node with Id 42 gives (GetDocumentNodeId(42), DocumentFolderPacket). Anything that is
    /// not a DocumentNode, including null, gives two empty strings, and an unknown kind keeps the
    /// id but leaves the type empty.
    /// </summary>
    protected static (String, String) GetParent(Object? Input)
    {
        var Parent_Id = String.Empty;
        var Parent_Type = String.Empty;

        if (Input is DocumentNode A)
        {
            Parent_Id = GetDocumentNodeId(A.Id);
            Parent_Type = A.Kind switch
            {
                DocumentNodeKind.Folder => MigrationDbContextTables.DocumentFolderPacket,
                DocumentNodeKind.Document => MigrationDbContextTables.DocumentFilePacket,
                _ => String.Empty,
            };
        }

        return (Parent_Id, Parent_Type);
    }

    /// <summary>
    /// The pair from GetParent is the node's own id and table; it serves as the packet id and, for
    /// notes, as the note's parent reference.
    /// </summary>
    protected async IAsyncEnumerable<Object> ConvertItemAsync(DocumentNode Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var (Document_Id, Document_Parent_Type) = GetParent(Input);

        var Document_CreatedAt = Input.Created_At;
        var Document_UpdatedAt = Input.Updated_At;
        var Document_CreatedBy_Id = GetUserId(Input.Created_By);
        var Document_UpdatedBy_Id = GetUserId(Input.Updated_By);
        var WorkspacePath = Context.FolderPath.JoinFolderName();
        var UiPath = Context.UiPath.JoinFolderName();

        var DocumentName = Input.Name;
        var DocumentExtension = Input.Extension;

        // A node with no stored extension falls back to the extension mapped from its MIME type.
        if (DocumentExtension.IsBlank())
        {
            DocumentExtension = MimeTypesMap.MimeTypes.GetExtension(Input.MimeType);
        }

        // The table name from GetParent is passed to each include check, so the node kind drives
        // which packet is emitted.
        if (Include_DocumentFile.Includes_Packet(Document_Parent_Type))
        {
            // The file is Picked only when its blob id and volume resolve to a non-blank storage
            // path; otherwise it is marked UnSupported.
            var Status = GetBlobStoragePath(Input.Blob_StorageId, Input.StorageVolumeId, VolumeCache).IsNotBlank() ? PacketStatus.Picked : PacketStatus.UnSupported;

            // Parent is the client or matter inherited through the context; it stays empty when no
            // ancestor carried either field.
            var Packet = new Frame<DocumentFilePacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = Document_Id,
                    ReferenceCode = $"{Input.Id}",
                    Folder = { RelativePath = WorkspacePath },
                    File = { Name = DocumentName, Extension = DocumentExtension },
                    Parent = PolymorphicIds.From(Context.DocumentContent_Parent_Id, Context.DocumentContent_Parent_Type),
                    DocumentCategory = { Id = Context.DocumentContent_Category_Id },
                    Created = { At = Document_CreatedAt, By = Document_CreatedBy_Id.FromUser() },
                    Updated = { At = Document_UpdatedAt, By = Document_UpdatedBy_Id.FromUser() },
                },
                Source = { View_Url = UiPath }
            }.Create();

            yield return Packet;
        }

        if (Include_DocumentFolder.Includes_Packet(Document_Parent_Type))
        {
            var Packet = new Frame<DocumentFolderPacket>()
            {
                Original =
                {
                    Id = Document_Id,
                    Folder = { RelativePath = WorkspacePath },
                    Parent = PolymorphicIds.From(Context.DocumentContent_Parent_Id, Context.DocumentContent_Parent_Type),
                    Created = { At = Document_CreatedAt, By = Document_CreatedBy_Id.FromUser() },
                    Updated = { At = Document_UpdatedAt, By = Document_UpdatedBy_Id.FromUser() },
                },
                Source = { View_Url = UiPath }
            }.Create();

            yield return Packet;
        }

        // The note reuses the node id and points back at the node itself; its text comes from the
        // node's Comment.
        if (Include_DocumentFileNote.Includes_Parent(Document_Parent_Type) || Include_DocumentFolderNote.Includes_Parent(Document_Parent_Type))
        {
            var Packet = new Frame<NotePacket>()
            {
                Original =
                {
                    Id = Document_Id,
                    Description = TextMember.FromText(Input.Comment),
                    Parent = PolymorphicIds.From(Document_Id, Document_Parent_Type),
                }
            }.CreateIfValid();

            yield return Packet;
        }

        // Versions apply only to document nodes, never to folders.
        if (Include_DocumentFileVersion.IsEnabled() && Document_Parent_Type == MigrationDbContextTables.DocumentFilePacket)
        {
            await foreach (var Item in ConvertDocumentFileVersionsAsync(Input, DocumentName, DocumentExtension, Context, InputContext).DefaultAwait())
            {
                yield return Item;
            }
        }
    }

    /// <summary>
    /// Emits one version packet per stored version, then one extra version for the node's current
    /// blob. Notes and custom field values follow only for the stored versions.
    /// </summary>
    protected async IAsyncEnumerable<Object> ConvertDocumentFileVersionsAsync(DocumentNode Input, String InputName, String InputExtension, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var ParentId = GetDocumentNodeId(Input.Id);

        // The version list is loaded in full because it is walked several times and also used to
        // number the extra version.
        var Versions = await LegacyDb.DocumentNode_ListVersionsAsync(Input.Id).ToListAsync().DefaultAwait();

        foreach (var Version in Versions)
        {
            var DocumentName = InputName;
            // Extension is the first non-blank of the version's extension, the extension mapped
            // from that value as a MIME type, and the node's extension.
            var DocumentExtension = new[] { Version.Extension, MimeTypesMap.MimeTypes.GetExtension(Version.Extension), InputExtension }.WhereIsNotBlank().Coalesce();

            // Version blobs are resolved against the parent node's storage volume, since versions
            // carry no volume of their own here.
            var ContentPath = GetBlobStoragePath(Version.Blob_StorageId, Input.StorageVolumeId, VolumeCache);
            var Status = ContentPath.IsNotBlank() ? PacketStatus.Picked : PacketStatus.UnSupported;

            var Packet = new Frame<DocumentFileVersionPacket>()
            {
                Original =
                {
                    Status = Status,
                    Id = GetDocumentVersionId(Version.Id),
                    DisplayOrder = Version.VersionNumber,
                    Content = { FromPath = ContentPath },
                    File = { Name = DocumentName, Extension = DocumentExtension },
                    DocumentFile = { Id = ParentId },
                    Updated = { At = Version.Updated_At, By = GetUserId(Version.Updated_By).FromUser() },
                }
            }.Create();

            yield return Packet;
        }

        // This extra version stands for the node's own blob, so the current content is kept as the
        // newest version.
        if (Include_DocumentFileVersion.IsEnabled())
        {
            var DocumentName = InputName;
            var DocumentExtension = new[] { InputExtension }.WhereIsNotBlank().Coalesce();

            var ContentPath = GetBlobStoragePath(Input.Blob_StorageId, Input.StorageVolumeId, VolumeCache);
            var Status = ContentPath.IsNotBlank() ? PacketStatus.Picked : PacketStatus.UnSupported;

            // Numbers the extra version one past the highest stored number: stored versions 1, 2
            // and 3 give 4. With no stored versions DefaultIfEmpty supplies 0, giving 1.
            var VersionNumber = 1L + Versions.Select(x => x.VersionNumber).DefaultIfEmpty().Max();

            var Packet = new Frame<DocumentFileVersionPacket>()
            {
                Comment = FrameComments.Message("LaserFiche: Version folder entity; or no version identity available.  Blob is authoritative content for the parent node | ReferenceCode: " + ParentId),
                Original =
                {
                    Status = Status,
                    Id = GetDocumentVersionId(Input.Id, VersionNumber),
                    DisplayOrder = VersionNumber,
                    Content = { FromPath = ContentPath },
                    File = { Name = DocumentName, Extension = DocumentExtension },
                    DocumentFile = { Id = ParentId },
                    Updated = { At = Input.Updated_At, By = GetUserId(Input.Updated_By).FromUser() },
                }
            }.Create();

            yield return Packet;
        }

        // Notes are made only for stored versions; the extra version from the node's blob gets
        // none.
        if (FlagOptions.IsEnabled(Include_DocumentFileVersionNote, false))
        {
            foreach (var Item in Versions)
            {
                var Packet = new Frame<NotePacket>()
                {
                    Original =
                    {
                        Id = GetDocumentVersionId(Item.Id),
                        Description = TextMember.FromText(Item.Comment),
                        Parent = PolymorphicIds.From(GetDocumentVersionId(Item.Id), MigrationDbContextTables.DocumentFileVersionPacket),
                        Updated = { At = Item.Updated_At, By = GetUserId(Item.Updated_By).FromUser() },
                    }
                }.CreateIfValid();

                yield return Packet;
            }
        }

        if (FlagOptions.IsEnabled(Include_DocumentFileVersionCustomFieldValue, false))
        {
            foreach (var Item in Versions)
            {
                // Values are attached to the version packet, so the parent type is the version
                // table rather than the file table.
                var Parent_Id = GetDocumentVersionId(Item.Id);
                var Parent_Type = MigrationDbContextTables.DocumentFileVersionPacket;

                // Values are queried per version, by the owning node id and the version number.
                List<DocumentVersionCustomFieldValue> Meta_Values = await LegacyDb.DocumentVersion_ListCustomFieldValuesAsync(Item.DocumentNodeId, Item.VersionNumber).ToListAsync().DefaultAwait();

                foreach (var Meta_Value in Meta_Values)
                {
                    // The raw value is formatted according to the definition's kind; a definition
                    // missing from the cache passes a null kind.
                    var PropertyValue = CustomFieldValuePacket.StringValue(Meta_Value.GetValue(PropertyCache.ById.TryGetValue(Meta_Value.CustomFieldDefinitionId, null)?.Kind));

                    // For Preset fields the formatted value is replaced by a preset id built from
                    // the parent table, the definition id and the raw string.
                    if (PropertyCache.ById.TryGetValue(Meta_Value.CustomFieldDefinitionId, null)?.Kind == CustomFieldDefinitionKind.Preset)
                    {
                        PropertyValue = GetCustomFieldPresetId(Parent_Type, PropertyCache.ById.TryGetValue(Meta_Value.CustomFieldDefinitionId, null)?.Id, Meta_Value.StringValue);
                    }

                    var Packet = new Frame<CustomFieldValuePacket>()
                    {
                        Original =
                        {
                            Id = GetDocumentVersionCustomFieldValueId(Meta_Value.Id),
                            DisplayOrder = Meta_Value.DisplayOrder,
                            Value = PropertyValue,
                            Parent = PolymorphicIds.From(Parent_Id, Parent_Type),
                            CustomFieldDefinition = { Id = GetCustomFieldDefinitionId(Parent_Type, Meta_Value.CustomFieldDefinitionId) },
                        }
                    }.CreateIfValid();

                    yield return Packet;
                }
            }
        }
    }

    /// <summary>
    /// Context.Parent is the node whose tags were listed, so the tag relation points at that file
    /// or folder.
    /// </summary>
    protected async IAsyncEnumerable<Object> ConvertItemAsync(TagRelatedDocumentNode Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var (Parent_Id, Parent_Type) = GetParent(Context.Parent);

        var Packet = new Frame<TagRelatedEntityPacket>()
        {
            Original =
            {
                Id = GetTagRelatedDocumentNodeId(Input.Id),
                Tag = { Id = GetTagId(Input.TagId) },
                RelatedTo = PolymorphicIds.From(Parent_Id, Parent_Type)
            }
        }.CreateIfValid();

        yield return Packet;
    }


    /// <summary>
    /// Context.Parent is the node the value was read for, set when ExtractFolderItemsAsync yielded
    /// the value; its kind picks the file or folder include check.
    /// </summary>
    protected async IAsyncEnumerable<Object> ConvertItemAsync(DocumentNodeCustomFieldValue Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var (Parent_Id, Parent_Type) = GetParent(Context.Parent);

        if (Include_DocumentFileCustomFieldValue.Includes_Parent(Parent_Type) || Include_DocumentFolderCustomFieldValue.Includes_Parent(Parent_Type))
        {
            var PropertyValue = CustomFieldValuePacket.StringValue(Input.GetValue(PropertyCache.ById.TryGetValue(Input.CustomFieldDefinitionId, null)?.Kind));

            // Same Preset substitution as for version values, keyed here by the node's parent
            // table.
            if (PropertyCache.ById.TryGetValue(Input.CustomFieldDefinitionId, null)?.Kind == CustomFieldDefinitionKind.Preset)
            {
                PropertyValue = GetCustomFieldPresetId(Parent_Type, PropertyCache.ById.TryGetValue(Input.CustomFieldDefinitionId, null)?.Id, Input.StringValue);
            }

            var Packet = new Frame<CustomFieldValuePacket>()
            {
                Original =
                {
                    Id = GetDocumentNodeCustomFieldValueId(Input.Id),
                    DisplayOrder = Input.DisplayOrder,
                    Value = PropertyValue,
                    Parent = PolymorphicIds.From(Parent_Id, Parent_Type),
                    CustomFieldDefinition = { Id = GetCustomFieldDefinitionId(Parent_Type, Input.CustomFieldDefinitionId) },
                }
            }.CreateIfValid();

            yield return Packet;
        }
    }

    /// <summary>
    /// Listing errors are passed through unchanged as output items.
    /// </summary>
    protected async IAsyncEnumerable<Object> ConvertItemToExceptionAsync(Exception Input, DocumentTreeContext Context, QueryExtractorInputContext InputContext)
    {
        var Packet = Input;

        yield return Packet;
    }

    /// <summary>
    /// Starts from the top-level listing and grows the work stack as folder and tag contexts come
    /// back. The outer loop repeats while the stack still holds enumerables, so listings pushed
    /// during a merge pass are drained in a later pass.
    /// </summary>
    protected override async IAsyncEnumerable<DocumentTreeContext> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        var ChildEnumerables = new ConcurrentStack<IAsyncEnumerable<DocumentTreeContext>>();

        // The root context has no content, no parent and empty paths, so top-level nodes start
        // with no inherited client, matter or category.
        var RootContext = new DocumentTreeContext()
        {
            Content = null,
            Parent = null,
            FolderPath = ImmutableArray<String>.Empty,
            UiPath = ImmutableArray<String>.Empty,
            ObjectPath = ImmutableArray<Object>.Empty,
            DocumentContent_Parent_Id = String.Empty,
            DocumentContent_Parent_Type = String.Empty,
            DocumentContent_Category_Id = String.Empty,
            Version_DisplayOrder = null,
        };

        ChildEnumerables.Add(ExtractRootAsync(RootContext, Token));

        while (ChildEnumerables.Any())
        {
            // Listings run together up to Maximum_Concurrent_Items, or
            // AgentConcurrency.WebRequests when that is null; null contexts are dropped.
            await foreach (var FI in ChildEnumerables.GetConsumingEnumerable().MergeAsync(() => Maximum_Concurrent_Items() ?? AgentConcurrency.WebRequests).WhereIsNotNull().DefaultAwait())
            {
                yield return FI;

                // Children are scheduled only after the node's own context has been yielded, so a
                // folder is always output before its contents.
                if (FI.Content is DocumentNode Item)
                {
                    // Folders are expanded only when file or folder packets are wanted at all;
                    // otherwise the tree stops at this level.
                    if ((FlagOptions.IsEnabled(Include_DocumentFile, false) || FlagOptions.IsEnabled(Include_DocumentFolder, false)) && Item.Kind == DocumentNodeKind.Folder)
                    {
                        ChildEnumerables.Add(ExtractFolderItemsAsync(FI, Item, Token));
                    }

                    // Tags are listed for documents or folders only when the matching tag relation
                    // include is on.
                    if ((FlagOptions.IsEnabled(Include_TagRelatedDocumentFile, false) && Item.Kind == DocumentNodeKind.Document) || (FlagOptions.IsEnabled(Include_TagRelatedDocumentFolder, false) && Item.Kind == DocumentNodeKind.Folder))
                    {
                        ChildEnumerables.Add(ExtractRelatedTagsAsync(FI, Item, Token));
                    }
                }
            }
        }

    }

    private IAsyncEnumerable<DocumentTreeContext> ExtractRootAsync(DocumentTreeContext Context, CancellationToken Token)
    {
        // Passes a null parent id for the top-level listing.
        return ExtractFolderItemsAsync(Context, default(Int64?), Token);
    }

    private IAsyncEnumerable<DocumentTreeContext> ExtractFolderItemsAsync(DocumentTreeContext Context, DocumentNode Input, CancellationToken Token)
    {
        return ExtractFolderItemsAsync(Context, Input.Id, Token);
    }

    /// <summary>
    /// For each child it yields an error context for its metadata query, one context per custom
    /// field value, then the child's own context. The child's context comes last because its
    /// client, matter and category are derived from that metadata.
    /// </summary>
    private async IAsyncEnumerable<DocumentTreeContext> ExtractFolderItemsAsync(DocumentTreeContext Context, Int64? ParentDocumentNodeId, [EnumeratorCancellation] CancellationToken Token)
    {
        var Items = new List<DocumentNode>();

        // A failed listing leaves Items empty, so only the error context is yielded for this
        // folder.
        Exception? Exception = null;

        try
        {
            Items = await LegacyDb.DocumentNode_ListChildrenAsync(ParentDocumentNodeId, Token).ToListAsync(Token).DefaultAwait();
        }
        catch (Exception E)
        {
            E.Ignore();

            Exception = E;
        }

        // Yielded whether or not the listing failed; what it carries is up to WithError.
        yield return Context.WithError(Exception);

        foreach (var Item in Items)
        {
            // The segment name is the first non-blank of name-dot-extension and id-dot-extension;
            // for example Name "Report" with Extension "pdf" gives "Report.pdf".
            var Name = new[]
            {
                new[] { Item.Name, Item.Extension }.WhereIsNotBlank().JoinDot(1),
                new[] { $"{Item.Id}", Item.Extension }.WhereIsNotBlank().JoinDot(1),
            }.WhereIsNotBlank().Coalesce();
            var ObjectPath = Context.ObjectPath.Add(Item);
            var FolderPath = Context.FolderPath;
            // UiPath grows for every node, but FolderPath grows only for folders, so a document's
            // folder path is its containing folder.
            var UiPath = Context.UiPath.Add(Name);

            if (Item.Kind == DocumentNodeKind.Folder)
            {
                FolderPath = [.. Context.FolderPath, Name];
            }

            var DocumentContent_Parent_Id = Context.DocumentContent_Parent_Id;
            var DocumentContent_Parent_Type = Context.DocumentContent_Parent_Type;
            // Parent id and type are inherited from the enclosing context, while the category
            // starts empty for every node.
            var DocumentContent_Category_Id = String.Empty;

            List<DocumentNodeCustomFieldValue> MetaData = [];

            Exception? CustomProperties_Exception = null;

            try
            {
                MetaData = await LegacyDb.DocumentNode_ListCustomFieldValuesAsync(Item.Id, Token).ToListAsync(Token).DefaultAwait();
            }
            catch (Exception E)
            {
                E.Ignore();
                CustomProperties_Exception = E;
            }

            yield return Context.WithError(CustomProperties_Exception);

            foreach (var Value in MetaData)
            {
                var ValueName = new[] { $"{Value.Id}" }.WhereIsNotBlank().Coalesce();

                // Each field value gets its own context with the node as Parent, which
                // ConvertItemAsync uses to pick the packet's owner.
                yield return Context with
                {
                    Content = Value,
                    Parent = Item,
                    ObjectPath = ObjectPath.Add(Item),
                    FolderPath = FolderPath.Add(ValueName),
                    UiPath = UiPath.Add(ValueName),
                };
            }

            // Blank values are ignored, and only the first value per definition id is used below.
            var MetaView = MetaData.Where(x => x.StringValue.IsNotBlank()).ToLookup(x => x.CustomFieldDefinitionId);

            var DocumentCategoryCustomFieldValue = MetaView.TryGetValue(DocumentCategoryProperty.Value?.Id, null).FirstOrDefault();

            if (DocumentCategoryCustomFieldValue != null)
            {
                DocumentContent_Category_Id = DocumentCategoryCustomFieldValue.StringValue;
            }

            // A client value re-parents this node and its descendants to that contact and resets
            // the folder path to empty.
            var ClientCustomFieldValue = MetaView.TryGetValue(ClientProperty.Value?.Id, null).FirstOrDefault();

            if (ClientCustomFieldValue != null)
            {
                DocumentContent_Parent_Id = ClientCustomFieldValue.StringValue;
                DocumentContent_Parent_Type = MigrationDbContextTables.ContactPacket;
                FolderPath = ImmutableArray<String>.Empty;
            }

            // Matter is checked after client, so a node with both client "C1" and matter "M9" ends
            // up parented to "M9" as a MatterPacket.
            var MatterCustomFieldValue = MetaView.TryGetValue(MatterProperty.Value?.Id, null).FirstOrDefault();

            if (MatterCustomFieldValue != null)
            {
                DocumentContent_Parent_Id = MatterCustomFieldValue.StringValue;
                DocumentContent_Parent_Type = MigrationDbContextTables.MatterPacket;
                FolderPath = ImmutableArray<String>.Empty;
            }

            // Parent is the enclosing folder's content, which is null for top-level nodes.
            var NextContext = Context with
            {
                Content = Item,
                Parent = Context.Content,
                ObjectPath = ObjectPath,
                FolderPath = FolderPath,
                UiPath = UiPath,
                DocumentContent_Parent_Id = DocumentContent_Parent_Id,
                DocumentContent_Parent_Type = DocumentContent_Parent_Type,
                DocumentContent_Category_Id = DocumentContent_Category_Id,
            };

            yield return NextContext;
        }
    }

    /// <summary>
    /// Yields an error context for the tag query, then one context per tag with the tagged node as
    /// Parent; FolderPath is left as the node's.
    /// </summary>
    private async IAsyncEnumerable<DocumentTreeContext> ExtractRelatedTagsAsync(DocumentTreeContext Context, DocumentNode Input, [EnumeratorCancellation] CancellationToken Token)
    {
        var Items = new List<TagRelatedDocumentNode>();

        Exception? Exception = null;

        try
        {
            Items = await LegacyDb.DocumentNode_ListTagsAsync(Input.Id, Token).ToListAsync(Token).DefaultAwait();
        }
        catch (Exception E)
        {
            E.Ignore();

            Exception = E;
        }

        // Yielded whether or not the tag query failed, matching the folder listing.
        yield return Context.WithError(Exception);

        foreach (var Item in Items)
        {
            // A tag link has no name of its own here, so its id becomes the UI path segment.
            var Name = new[] { $"{Item.Id}" }.WhereIsNotBlank().Coalesce();
            var ObjectPath = Context.ObjectPath.Add(Item);
            var UiPath = Context.UiPath.Add(Name);

            var NextContext = Context with
            {
                Content = Item,
                Parent = Input,
                ObjectPath = ObjectPath,
                UiPath = UiPath,
            };

            yield return NextContext;
        }
    }
}
