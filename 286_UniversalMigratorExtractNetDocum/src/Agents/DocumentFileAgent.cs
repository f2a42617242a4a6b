/*
 * Turns each document record from the cache into a stream of migration packets: history logs, the
 * document file, its versions with downloaded content, notes, custom field values and email field
 * values. Each packet kind is gated by its own include flag. Change history is fetched once per
 * document and split between document-level and version-level logs. The folder path comes from
 * walking every ancestor chain of the document through the workspace, folder and collab-space
 * caches, pruning chains contained in longer ones, turning them into folder names and ranking
 * them. Version content is stored under a path built from the cabinet id and the document ids, and
 * download errors become packets of their own.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.NetDocuments.Agents;
using UniversalMigrator.Connectivity.NetDocuments;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.NetDocuments.Agents;

internal class DocumentFileAgent : Agent<NevJson, Include_Any>
{
    /// <summary>
    /// The resolved cabinet id becomes the first segment of every version content path.
    /// </summary>
    public required ScopeResolverAgentResults Cabinet { protected get; init; }

    /// <summary>
    /// Each include flag gates one kind of packet; Include_DocumentFileVersion also filters which
    /// versions are walked, and Include_DocumentContent builds the content file paths.
    /// </summary>
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileNote Include_DocumentFileNote { protected get; init; }
    public required Include_DocumentFileCustomFieldValue Include_DocumentFileCustomFieldValue { protected get; init; }
    public required Include_DocumentFileLog Include_DocumentFileLog { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    public required Include_DocumentFileVersionLog Include_DocumentFileVersionLog { protected get; init; }
    public required Include_DocumentContent_CachePath Include_DocumentContent { protected get; init; }

    /// <summary>
    /// These caches resolve container ids while ancestor chains are discovered, and Cache is the
    /// item source for GetItemsAsync.
    /// </summary>
    public required WorkspaceNevCache Workspaces { protected get; init; }
    public required FolderNevCache Folders { protected get; init; }
    public required CollabSpaceNevCache CollabSpaces { protected get; init; }
    public required DocumentNevApiQuery Cache { protected get; init; }

    /// <summary>
    /// Contact and matter attributes feed the parent, the two category attributes the category and
    /// the comment attribute the note; all five ids are excluded from the generic custom field
    /// values so those values are not emitted twice.
    /// </summary>
    public required ContactAttributeApiCache ContactAttribute { protected get; init; }
    public required MatterAttributeApiCache MatterAttribute { protected get; init; }

    public required Category1AttributeApiCache Category1Attribute { protected get; init; }
    public required Category2AttributeApiCache Category2Attribute { protected get; init; }

    public required CommentAttributeApiCache CommentAttribute { protected get; init; }

    /// <summary>
    /// Maps attribute ids to definitions so that lookup attribute values can be qualified by their
    /// parent lookup value.
    /// </summary>
    public required CabinetAttributesApiCache CabinetAttributes { protected get; init; }

    /// <summary>
    /// Output order per document is document logs, document packet, then for each version its logs,
    /// content error packets, version packet and note, then the document note, custom field values
    /// and email field values.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(NevJson Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
    {
        (var ParentId, var ParentType) = GetParent(Input, ContactAttribute, MatterAttribute);
        // Blank entries are dropped before coalescing, so a null or blank cabinet id falls back to
        // RootCabinetMagicValue.
        var CabinetId = new[] { Cabinet.Value?.Id, RootCabinetMagicValue }.WhereIsNotBlank().Coalesce();
        GetFolderPath_Legacy(Input);
        // Ranks candidate paths: first those whose derived parent equals the document's own
        // parent, then those not starting with the root workspace or collab-space markers, then
        // chains with more nodes, then longer path strings; the best one wins.
        var FolderPath2 = (
            from x in ConvertFolderPaths(FilterFolderPaths(GetFolderPaths(Input)))
            let IsNotImported = x.Value.StartsWith(RootWorkspaceMagicValue, StringComparison.InvariantCultureIgnoreCase) == false
                             && x.Value.StartsWith(RootCollabSpaceMagicValue, StringComparison.InvariantCultureIgnoreCase) == false
            let Parents = GetParent([Input, .. x.Key.Reverse()], ContactAttribute, MatterAttribute)
            let IsParentMatch = Parents.Item1 == ParentId && Parents.Item2 == ParentType
            orderby IsParentMatch descending, IsNotImported descending, x.Key.Count descending, x.Value.Length descending
            select new { Folder_RelativePath = x.Value, Parent_Id = Parents.Item1, Parent_Type = Parents.Item2 }
        ).FirstOrDefault();
        // Stays the empty folder name when the document has no ancestor chain at all.
        var FolderPath = FolderNames.EmptyFolderName;
        if (FolderPath2 is not null)
        {
            FolderPath = new[] { FolderPath2.Folder_RelativePath, FolderNames.EmptyFolderName }.WhereIsNotBlank().Coalesce();
            // The document's own parent wins; the parent derived from the chosen chain is used
            // only when both id and type are blank.
            if (ParentId.IsBlank() && ParentType.IsBlank())
            {
                (ParentId, ParentType) = (FolderPath2.Parent_Id, FolderPath2.Parent_Type);
            }
        }
        var CategoryId = GetCategoryId(Input, Category1Attribute, Category2Attribute);
        var Id = Input.EnvId ?? Missing;
        var Table = MigrationDbContextTables.DocumentFilePacket;
        // A record flagged both deleted and archived is treated as deleted.
        var Status =
            Input.Status.Deleted ? PacketStatus.Deleted :
            Input.Status.Archived ? PacketStatus.Archived :
            PacketStatus.Active;
        var Name = Input.Attributes.Name ?? Missing;
        ImmutableArray<DocumentHistoryJson>? DocumentHistory = null;
        try
        {
            // History is fetched only when a log packet will be built, and the one result is
            // shared by the document and version log loops.
            if (Include_DocumentFileLog.IsEnabled(false) || Include_DocumentFileVersionLog.IsEnabled(false))
            {
                var History = await AgentContext.ApiClient.Document.GetHistoryAsync(Input.EnvId, default).DefaultAwait();
                DocumentHistory = History;
            }
        }
        catch (Exception Ex)
        {
            // A failed history call leaves DocumentHistory null, so this document simply yields no
            // log packets while its other packets are still produced.
            Ex.Ignore();
        }
        if (Include_DocumentFileLog.IsEnabled(false))
        {
            // Entries with a blank Version belong to the document itself; Index is the position in
            // this filtered array, so it starts at zero.
            var Logs = DocumentHistory.EmptyIfNull().Where(x => x.Version.IsBlank()).ToArray();
            foreach (var (Index, Item) in Logs.WithIndexes())
            {
                var LogPacket = GetLogPacket(Id, Table, Index, Item);
                yield return LogPacket;
            }
        }
        if (Include_DocumentFile.IsEnabled(false))
        {
            var Ext = Input.Attributes.Ext ?? Missing;
            var Packet = new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Status = Status,
                    Id = Id,
                    ReferenceCode = Input.DocId ?? Missing,
                    Folder = { RelativePath = FolderPath, },
                    File = { Name = Name, Extension = Ext, },
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                    DocumentCategory = { Id = CategoryId },
                    Created =
                    {
                        At = Input.Attributes.Created,
                        By = PolymorphicIds.FromUser(Input.Attributes.CreatedByGuid ?? Missing),
                    },
                    Updated =
                    {
                        At = Input.Attributes.Modified,
                        By = PolymorphicIds.FromUser(Input.Attributes.ModifiedByGuid ?? Missing),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            };
            yield return Packet.Create();
        }
        // Versions are sorted by ascending number before the include filter, and the list is
        // materialized before the awaits inside the loop.
        foreach (var Version in Include_DocumentFileVersion.Filter(Input.Versions.Versions.EmptyIfNull().OrderBy(x => x.Number)).ToImmutableList())
        {
            // Version ids combine the document id with the version number, so the same number
            // under different documents gives distinct ids.
            var VersionId = Frame.AggregateId([Id, $"{Version.Number}"]);
            var VersionTable = MigrationDbContextTables.DocumentFileVersionPacket;
            if (Include_DocumentFileVersionLog.IsEnabled(false))
            {
                // Version history is matched on the version label, not the number.
                var Logs = DocumentHistory.EmptyIfNull().Where(x => x.Version == Version.Label).ToArray();
                foreach (var (Index, Item) in Logs.WithIndexes())
                {
                    var LogPacket = GetLogPacket(VersionId, VersionTable, Index, Item);
                    yield return LogPacket;
                }
            }
            if (Include_DocumentFileVersion.IsEnabled())
            {
                // The version extension falls back to the document's; a version 3 with blank Ext
                // under a document with Ext "docx" yields "3.docx" as the tail of the file name.
                var VersionExt = new[] { Version.Ext, Input.Attributes.Ext }.WhereIsNotBlank().Coalesce();
                // Path segments are the cabinet id, the folderized DocId, and a file-system-safe
                // name aggregated from DocId, EnvId and the number-and-extension part.
                var VersionPath = Include_DocumentContent.JoinPath([CabinetId, .. DocumentContentPacket.FolderizeId(Input.DocId), FileSystem.SafeFileName(Frame.AggregateId([Input.DocId ?? Missing, Input.EnvId ?? Missing, $"{Version.Number}.{VersionExt}"]))]);
                // The download is passed as a delegate, so the comparer controls whether and when
                // it runs; the path, timestamps and size are what it compares against.
                var Error = await new DocumentFileComparer
                {
                    FullPath = VersionPath,
                    Created_At = Version.Created,
                    Updated_At = Version.Modified,
                    Size = Version.Size,
                }.AcquireAsync(() => AgentContext.ApiClient.Document.DownloadAsync(Input.EnvId, Version)).DefaultAwait();
                // Error packets for this version come before the version packet, and the same
                // error then sets the version packet's status.
                foreach (var Packet2 in Frame.FromExceptions(Error, VersionId, MigrationDbContextTables.DocumentFileVersionPacket))
                {
                    yield return Packet2;
                }
                yield return new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Status = Status,
                        Id = VersionId,
                        DisplayOrder = Version.Number,
                        ReferenceCode = Version.Label ?? Missing,
                        Content = { FromPath = VersionPath },
                        File = { Name = Name, Extension = VersionExt, },
                        DocumentFile = { Id = Id },
                        Created =
                        {
                            At = Version.Created,
                            By = PolymorphicIds.FromUser(Version.CreatedByGuid),
                        },
                        Updated =
                        {
                            At = Version.Modified,
                            By = PolymorphicIds.FromUser(Version.ModifiedByGuid),
                        },
                        Meta =
                        {
                            ContentSize = Version.Size,
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Version),
                        View_Url = GetViewUrl(Input, Version),
                    },
                }
                .Create().WithStatus(Error);
            }
            if (Include_DocumentFileVersionNote.IsEnabled(false))
            {
                // The version note reuses VersionId as its own id and points at the version packet
                // as parent.
                yield return new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = VersionId,
                        Description = TextMember.FromText(Version.Description),
                        Parent = PolymorphicIds.From(VersionId, MigrationDbContextTables.DocumentFileVersionPacket),
                    },
                }.CreateIfValid();
            }
        }
        if (Include_DocumentFileNote.IsEnabled(false))
        {
            // The document note text comes from the comment attribute.
            var Description = GetCommentValue(Input, CommentAttribute);
            var Packet = new Frame<NotePacket>
            {
                Original =
                {
                    Id = Id,
                    Description = TextMember.FromText(Description),
                    Parent = PolymorphicIds.From(Id, Table),
                },
            };
            yield return Packet.CreateIfValid();
        }
        if (Include_DocumentFileCustomFieldValue.IsEnabled(false))
        {
            // Attribute caches with no value contribute null ids, which the set holds as a single
            // null entry.
            var Exclude = new HashSet<long?> { ContactAttribute?.Value?.Id, MatterAttribute?.Value?.Id, Category1Attribute?.Value?.Id, Category2Attribute?.Value?.Id, CommentAttribute?.Value?.Id, };
            foreach (var (Key, Value) in Input.CustomAttributes.Where(x => Exclude.Contains(x.Key) == false))
            {
                // ParentLookupId of the definition finds the parent lookup attribute, whose value
                // on this document qualifies lookup values.
                var CabinetAttribute = CabinetAttributes.ById.TryGetValue(Key);
                var CabinetAttributeParent = CabinetAttributes.ById.TryGetValue(CabinetAttribute?.ParentLookupId());
                // Multi-valued attributes yield one packet per value, told apart by their index in
                // the packet id.
                foreach (var (Index, InputValue) in Value.Value.WithIndexes())
                {
                    var Value2 = InputValue ?? Missing;
                    if (CabinetAttribute is not null && CabinetAttribute.IsLookup())
                    {
                        var Lookup = GetAttributeValue(Input, CabinetAttributeParent);
                        // For a lookup attribute 42 with parent value "P" and value "V", the
                        // stored value aggregates "42", "P" and "V", so equal values under
                        // different parents stay distinct.
                        Value2 = Frame.AggregateId([$"{CabinetAttribute.Id}", Lookup, Value2]);
                    }
                    var Packet = new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId([Id, $"{Value.Id}", $"{Index}"]),
                            Value = Value2,
                            Parent = PolymorphicIds.From(Id, Table),
                            CustomFieldDefinition = { Id = $"{Key}", },
                        },
                    };
                    yield return Packet.CreateIfValid();
                }
            }
        }
        // Email metadata is emitted under the same include flag as other custom field values, as
        // exactly seven fixed fields.
        if (Include_DocumentFileCustomFieldValue.IsEnabled(false))
        {
            var Attributes = new[]
            {
                (CustomFieldDefinitionPacketNames.Email_Cc, Input.Email?.Cc),
                (CustomFieldDefinitionPacketNames.Email_Class, Input.Email?.MessageClass),
                (CustomFieldDefinitionPacketNames.Email_ConversationId, Input.Email?.EmlConversationId),
                (CustomFieldDefinitionPacketNames.Email_From, Input.Email?.From),
                (CustomFieldDefinitionPacketNames.Email_MessageId, Input.Email?.MessageId),
                (CustomFieldDefinitionPacketNames.Email_Subject, Input.Email?.Subject),
                (CustomFieldDefinitionPacketNames.Email_To, Input.Email?.To),
            };
            foreach (var (Name2, Value) in Attributes)
            {
                var Packet = new Frame<CustomFieldValuePacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId([Id, Name2]),
                        Value = Value ?? Missing,
                        Parent = PolymorphicIds.From(Id, Table),
                        CustomFieldDefinition = { Id = Frame.AggregateId([Table, Name2]) },
                    },
                };
                yield return Packet.CreateIfValid();
            }
        }
    }
    /// <summary>
    /// Builds one log packet whose id combines owner id, owner table and index; the index also sets
    /// the display order within the owner.
    /// </summary>
    protected Frame<LogPacket> GetLogPacket(string MyId, string MyType, long Index, DocumentHistoryJson Item)
    {
        var LogPacket = new Frame<LogPacket>
        {
            Original =
            {
                Id = Frame.AggregateId([MyId, MyType, $"{Index}"]),
                DisplayOrder = Index,
                ReferenceCode = Item.Code ?? Missing,
                Subject = Item.Description ?? Missing,
                Parent = PolymorphicIds.From(MyId, MyType),
                Created =
                {
                    At = Item.ActivityDateTime,
                    By = PolymorphicIds.FromUser(Item.UserGuid ?? Missing),
                },
            },
            Source =
            {
                Content = Serialize(Item),
            },
        }.Create();
        return LogPacket;
    }
    protected override IAsyncEnumerable<NevJson> GetItemsAsync(CancellationToken Token)
    {
        // Only document items are converted; workspaces, folders and other cached items are
        // skipped here.
        return Cache.Where(x => x.GetItemType() == NevType.Document);
    }
    /// <summary>
    /// Maps each chain to a joined folder name; keys are ImmutableList instances compared by
    /// reference, so chains with equal contents stay separate entries.
    /// </summary>
    protected static Dictionary<ImmutableList<NevJson>, string> ConvertFolderPaths(List<ImmutableList<NevJson>> Paths)
    {
        var Lookup = new Dictionary<ImmutableList<NevJson>, string>();
        foreach (var Path in Paths)
        {
            var Nodes = Path.AsEnumerable();
            while (Nodes.FirstOrDefault()?.GetItemType() is NevType.Workspace) Nodes = Nodes.Skip(1);
            var Builder = new List<string>();
            foreach (var Node in Nodes)
            {
                switch (Node.GetItemType())
                {
                    case NevType.Folder:
                    case NevType.Workspace:
                        Builder.Add(Node.Attributes.Name);
                        continue;
                    // A collab space adds RootCollabSpaceMagicValue before its name, which makes
                    // such paths rank lower in ConvertItemAsync.
                    case NevType.CollabSpace:
                        Builder.Add(RootCollabSpaceMagicValue);
                        Builder.Add(Node.Attributes.Name);
                        continue;
                }
                // Any other node type ends the walk; the document itself is the last node, so its
                // name never enters the path.
                break;
            }
            var FolderPath = FolderNames.JoinFolderName(Builder);
            Lookup[Path] = FolderPath;
        }
        return Lookup;
    }
    /// <summary>
    /// Keeps only chains whose node set is not a proper subset of another chain's set, so a chain
    /// wholly contained in a longer one is dropped; chains with equal sets are both kept.
    /// </summary>
    protected static List<ImmutableList<NevJson>> FilterFolderPaths(List<ImmutableList<NevJson>> Input)
    {
        var HashSets = Input.Select(x => (x, x.ToHashSet())).ToDictionary();
        var Output = (
            from x in HashSets
            let ContainedIn = HashSets.Where(y => y.Key != x.Key).Where(y => x.Value.IsProperSubsetOf(y.Value)).Select(y => y.Key).FirstOrDefault()
            select (x.Key, ContainedIn)
        ).ToList().Where(x => x.ContainedIn == null).Select(x => x.Key);
        return Output.ToList();
    }
    /// <summary>
    /// Breadth-first expansion of ancestor chains: each list holds the topmost node reached first
    /// and the document last, and a chain is output once its top node has no further container to
    /// climb to.
    /// </summary>
    protected List<ImmutableList<NevJson>> GetFolderPaths(NevJson Input)
    {
        var Output = new List<LinkedList<NevJson>>();
        // Starts with the single chain holding only the document.
        var AddsOrRemoves = new List<LinkedList<NevJson>> { new() { Input } };
        while (AddsOrRemoves.Any())
        {
            var AddsOrRemoves2 = new List<LinkedList<NevJson>>();
            foreach (var Stack in AddsOrRemoves)
            {
                var Item = Stack.FirstOrDefault();
                if (Item is null) continue;
                // Ancestors and location containers are combined, de-duplicated by id, reduced to
                // the four container kinds, and stripped of any container already in the chain so
                // that cycles cannot loop forever.
                var Locations = new List<NevAncestorJson> { Item.Ancestors, Item.Locations.Containers };
                List<NevAncestorJson> Containers = [.. Locations];
                Containers = [.. Containers.DistinctBy(x => x.Id, EnvIdComparers.StringComparer)];
                Containers = [.. Containers.Where(x => x.Type is ContainerType.Workspace or ContainerType.Folder or ContainerType.CollabSpace or ContainerType.ShareSpace)];
                Containers = [.. Containers.Where(x => Stack.Select(x => x.EnvId).Contains(x.Id, EnvIdComparers.StringComparer) == false)];
                if (Containers.Any())
                {
                    foreach (var Workspace in Containers)
                    {
                        // Share spaces pass the type filter but resolve to null here, so they
                        // never extend a chain.
                        var Nested = Workspace.Type switch
                        {
                            ContainerType.Workspace => Workspaces.ById.TryGetValue(Workspace.Id),
                            ContainerType.Folder => Folders.ById.TryGetValue(Workspace.Id),
                            ContainerType.CollabSpace => CollabSpaces.ById.TryGetValue(Workspace.Id),
                            _ => null,
                        };
                        // Each resolved container forks a new chain with that container prepended.
                        if (Nested is not null) AddsOrRemoves2.Add([Nested, .. Stack]);
                    }
                    // A chain whose remaining containers all fail to resolve is neither extended
                    // nor output.
                    continue;
                }
                Output.Add(Stack);
            }
            AddsOrRemoves = AddsOrRemoves2;
        }
        var Output2 = Output.Select(x => x.ToImmutableList()).ToList();
        return Output2;
    }
    /// <summary>
    /// Builds a single folder path by repeatedly picking a folder ancestor of the document and
    /// prepending it.
    /// </summary>
    protected string GetFolderPath_Legacy(NevJson Input)
    {
        var Nodes = new LinkedList<NevJson>();
        var FolderIds = new HashSet<string>();
        var Current = Input;
        // Each pass adds a folder id to FolderIds and later passes exclude those ids, so the loop
        // ends once no unpicked folder ancestor remains in the folder cache.
        while (Current is not null)
        {
            // Candidates always come from the input document's own folder ancestors, not from the
            // current node's.
            var CurrentFolderPaths = Input.Ancestors
                .Where(x => x.Type == ContainerType.Folder)
                .Select(x => EnvId.Create(x.Id))
                .Select(x => new { x, v = Folders.ById.TryGetValue(x.FullName) })
                .Where(x => x.v is not null)
                .Select(x => x.v!)
                .Where(x => FolderIds.Contains(x.EnvId) == false)
                .Select(x => new
                {
                    x,
                    Points = (
                        from a in x.CustomAttributes.Values
                        from b in Input.CustomAttributes.Values
                        where a.Id == b.Id
                        from av in a.Value
                        from bv in b.Value
                        where av == bv
                        select av
                    ).Count(),
                })
                .OrderByDescending(a => a.Points)
                .Select(a => a.x)
                .FirstOrDefault();
            Current = CurrentFolderPaths;
            if (Current is not null)
            {
                Nodes.AddFirst(Current);
                FolderIds.Add(Current.EnvId);
            }
        }
        // Nodes were added at the front, so the last folder picked comes first in the joined path.
        var MyPath = FolderNames.JoinFolderName(Nodes.Select(x => x.Attributes.Name));
        return MyPath;
    }
}
