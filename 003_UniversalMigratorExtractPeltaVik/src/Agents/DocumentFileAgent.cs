/*
 * Turns each group of document version rows that share a key into migration packets. Each group
 * yields one document file packet, then a version packet and a note packet for each version, and
 * each kind is gated by its own include switch. Versions are ordered by version number. The
 * earliest row supplies the creation data and the display number, and the latest supplies the
 * name, extension, category, parent and folder. The folder path is built from attribute rows: the
 * document's attribute entries list folder ids, each folder is walked up its parent chain, and the
 * deepest chain that matches the document's client and matter becomes the path.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Csv.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PeltaVik.Agents;

internal class DocumentFileAgent : Agent<IGrouping<string, DocumentFileVersionCsv>, Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }
    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }
    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }
    /// <summary>
    /// Source of the version groups that GetItemsAsync hands to ConvertItemAsync.
    /// </summary>
    public required DocumentFileVersionCsvCache_ByNev Cache { protected get; init; }
    /// <summary>
    /// Attribute rows looked up by id, used both to find a document's folder locations and to
    /// follow a folder to its parent.
    /// </summary>
    public required DocumentFileAttributeCsvCache_ByEnvId Attributes { protected get; init; }

    /// <summary>
    /// Callers pass the document's contact id as ClientId, so a folder is kept only when its
    /// ClientId equals that contact id and its MatterId equals the matter id.
    /// </summary>
    protected static string? GetFolderName(string ThisNev, DocumentFileAttributeCsvCache_ByEnvId Attributes, string ClientId, string MatterId)
    {
        // All attribute rows for this document are merged into one distinct list of folder ids.
        var AttributesIds = Attributes.ByIds[ThisNev].SelectMany(x => x.Locations).Distinct().ToList();
        var FolderAttributes = new Dictionary<DocumentFileAttributeCsv, ImmutableArray<DocumentFileAttributeCsv>>();

        foreach(var AttributesId in AttributesIds)
        {
            // Only the first attribute row stored under a location id is taken as that folder; ids
            // with no row are skipped.
            var FolderOrDefault = Attributes.ByIds[AttributesId].FirstOrDefault();

            if(FolderOrDefault is not null)
            {
                // Maps each folder row to its ancestor chain, root first; rows that compare equal
                // as records share one entry.
                FolderAttributes[FolderOrDefault] = GetFolderName(FolderOrDefault, Attributes);
            }
        }

        // Longer chains are ordered first, so a nested folder is tried before a shallow one. For
        // example, a chain of folders named Corr and Letters is joined into one path by
        // FolderNames.JoinFolderName.
        var FolderName = FolderAttributes.Where(x => x.Key.ClientId == ClientId && x.Key.MatterId == MatterId).OrderByDescending(x => x.Value.Length).Select(x => FolderNames.JoinFolderName(x.Value.Select(_by => _by.Name))).Coalesce();

        // Used when no folder matches the client and matter, or when the joined name is blank.
        if(FolderName.IsBlank())
        {
            FolderName = FolderNames.EmptyFolderName;
        }

        return FolderName;
    }
    /// <summary>
    /// Builds the chain from a folder up through its first parent, returning it ordered from the
    /// top ancestor down to the folder itself.
    /// </summary>
    protected static ImmutableArray<DocumentFileAttributeCsv> GetFolderName(DocumentFileAttributeCsv Folder, DocumentFileAttributeCsvCache_ByEnvId Attributes)
    {
        var Hashset = new HashSet<string>();
        var Items = new LinkedList<DocumentFileAttributeCsv>();
        var MutableFolder = Folder;

        // The set of visited Nev values ends the walk on a cycle. For example, if A's parent is B
        // and B's parent is A, the walk visits A and B, then stops when Add fails for A.
        while(MutableFolder is not null &&
            Hashset.Add(MutableFolder.Nev) is true)
        {
            // Prepending each node while climbing leaves the top ancestor at the front.
            Items.AddFirst(MutableFolder);

            // Only the first parent is followed; a missing parent id or one with no attribute row
            // ends the chain.
            if(MutableFolder.Parents.FirstOrDefault() is string Parent)
            {
                var ParentOrDefault = Attributes.ByIds[Parent].FirstOrDefault();

                if(ParentOrDefault is not null)
                {
                    MutableFolder = ParentOrDefault;
                }
                else
                {
                    MutableFolder = null;
                }
            }
            else
            {
                MutableFolder = null;
            }
        }

        // Any node whose Nev contains the root marker is dropped, ignoring case. For example,
        // Root, Corr, Letters becomes Corr, Letters.
        return Items.Where(x => x.Nev.Contains(Constants.RootNev, StringComparison.InvariantCultureIgnoreCase) is false).ToImmutableArray();
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(IGrouping<string, DocumentFileVersionCsv> Input, QueryExtractorInputContext InputContext)
    {
        var CsvsUnordered = Input;
        // Ascending order makes Item_First the lowest version number and Item_Last the highest.
        var Csvs = CsvsUnordered.OrderBy(x => x.Version_Number).ToList();
        var Item_First = Csvs.First();
        var Item_Last = Csvs.Last();
        // A null group key gets a newly generated id, so the file and its versions still share one
        // id.
        var ExtractDocumentFileId = Input.Key ?? FileNameFriendlyGuid.Generate();

        if(Include_DocumentFile.IsEnabled())
        {
            // The matter id of the latest row is listed before its contact id; the chosen pair
            // becomes the packet's Parent.
            var (MatterId, ContactId) = PolymorphicIds.FirstValidOrBlank(new[]
            {
                (Item_Last.Document_MatterId, MigrationDbContextTables.MatterPacket),
                (Item_Last.Document_ContactId, MigrationDbContextTables.ContactPacket),
            });
            var DocumentFileName = Item_Last.Document_FileName;
            var DocumentFileExtension = Item_Last.Document_FileNameExtension;
            var DocumentCategoryId = AgentHelpers.GetDocumentCategoryId(Item_Last.Document_Category1Id, Item_Last.Document_Category2Id);
            var DocumentFilePacket = new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = ExtractDocumentFileId,
                    ReferenceCode = Item_First.Document_DisplayNumber,
                    Folder =
                    {
                        RelativePath = GetFolderName(Item_Last.Nev, Attributes, Item_Last.Document_ContactId, Item_Last.Document_MatterId)!,
                    },
                    File =
                    {
                        Name = DocumentFileName,
                        Extension = DocumentFileExtension,
                    },
                    Parent = PolymorphicIds.From(MatterId, ContactId),
                    DocumentCategory =
                    {
                        Id = DocumentCategoryId,
                    },
                    Created =
                    {
                        At = Item_First.Version_Created_At,
                        By = PolymorphicIds.FromUser(Item_First.Version_Created_By),
                        OnBehalfOf = PolymorphicIds.FromUser(Item_First.Version_Created_OnBehalfOf),
                    },
                    Updated =
                    {
                        At = Item_Last.Version_Updated_At,
                    },
                },
            }.Create();

            yield return DocumentFilePacket;
        }

        // Indexes start at 1 and are attached to the full ordered list before filtering; each
        // index becomes DisplayOrder and is part of the version id.
        foreach(var (Index, Input_) in Include_DocumentFileVersion.Filter(Csvs.WithIndexes(1)))
        {
            var DocumentFileId = ExtractDocumentFileId;
            var DocumentFileVersionNumber = Input_.Version_Number;
            // For example, file id X, version 3 at index 2 gives AggregateId(X, "3", "2"). The
            // index keeps ids distinct when two rows share a version number.
            var ExtractDocumentFileVersionId = Frame.AggregateId(DocumentFileId, $"{DocumentFileVersionNumber}", $"{Index}");

            if(Include_DocumentFileVersion.IsEnabled())
            {
                var DocumentFileCreatedAt = Input_.Version_Created_At;
                var DocumentFileUpdatedAt = Input_.Version_Updated_At;

                var DocumentFileVersionPacket = new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Id = ExtractDocumentFileVersionId,
                        DisplayOrder = Index,
                        ReferenceCode = Input_.Version_DisplayNumber,
                        Content =
                        {
                            FromPath = Input_.Version_FullPath,
                        },
                        DocumentFile =
                        {
                            Id = DocumentFileId,
                        },
                        Created =
                        {
                            At = DocumentFileCreatedAt,
                            By = PolymorphicIds.FromUser(Input_.Version_Created_By),
                            OnBehalfOf = PolymorphicIds.FromUser(Input_.Version_Created_OnBehalfOf),
                        },
                        Updated =
                        {
                            At = DocumentFileUpdatedAt,
                        },
                    },
                }.Create();

                yield return DocumentFileVersionPacket;
            }

            if(Include_DocumentFileVersionNote.IsEnabled())
            {
                var DocumentFileVersionComments = Input_.Version_Comments;

                // The note reuses the version's id and names that version as its parent, so each
                // version has at most one note.
                var DocumentFileVersionNotePacket = new Frame<NotePacket>
                {
                    Original =
                    {
                        Id = ExtractDocumentFileVersionId,
                        Description = TextMember.FromText(DocumentFileVersionComments),
                        Parent = PolymorphicIds.From(ExtractDocumentFileVersionId, MigrationDbContextTables.DocumentFileVersionPacket),
                    },
                }.CreateIfValid();

                yield return DocumentFileVersionNotePacket;
            }
        }
    }

    protected override IAsyncEnumerable<IGrouping<string, DocumentFileVersionCsv>> GetItemsAsync(CancellationToken Token)
    {
        // Each grouping in the cache becomes one input item for ConvertItemAsync.
        return Cache.ByIds.ToAsyncEnumerable();
    }
}
