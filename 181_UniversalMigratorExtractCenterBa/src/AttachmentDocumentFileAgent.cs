/*
 * Turns each attachment record from the resolved attachment definition into a document file, its
 * single version with downloaded content, and an optional note. The packets nest: a version is
 * made only when document files are included, and a note only when versions are included too. All
 * three packets share the attachment's id, name, extension, creator and timestamps, which are read
 * once per record. The base agent runs items no more concurrently than the web request limit
 * allows, because each version may download content.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CenterBase;
using UniversalMigrator.Connectivity.CenterBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CenterBase.Agents;

internal class AttachmentDocumentFileAgent : DefinitionAgentBase<Include_Any>
{
    public required Include_DocumentFile Include_DocumentFile { protected get; init; }

    public required Include_DocumentFileVersion Include_DocumentFileVersion { protected get; init; }

    public required Include_DocumentContent_CachePath Include_DocumentContent_CachePath { protected get; init; }

    public required Include_DocumentFileVersionNote Include_DocumentFileVersionNote { protected get; init; }

    public required ResolvedAttachmentDefinitionCache Definition { protected get; init; }

    protected override int? Maximum_Concurrent_Items()
    {
        // Each item can trigger an attachment download, so concurrency follows the web request cap
        // rather than a general limit.
        return AgentConcurrency.WebRequests;
    }

    protected override IAsyncEnumerable<ObjectInstanceJson> GetItemsAsync(CancellationToken Token)
    {
        // Items are read using the resolved attachment definition together with its field list.
        return ExtractItemsAsync(Definition.Value, Definition.Fields, null, null, Token);
    }

    /// <summary>
    /// Each attachment is one document file under its matter, or else its potential new client, in
    /// its extra path's folder; its one version holds the downloaded content, and its description
    /// is a note on that version.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ObjectInstanceJson Input, AgentContext InputContext)
    {
        var Fields = Definition.Value?.Fields;
        // Without the resolved field map no value can be read, so the attachment makes nothing.
        if (Fields is null)
        {
            yield break;
        }

        var Id = Input.Id;
        // FirstValidOrBlank takes the first pair with a valid id. A matter link wins over a
        // potential new client. If the matter field gives no valid id but the potential new client
        // field does, that id is used. Both cases point at the matter packet table, and the parent
        // is blank when neither id is valid.
        var (ParentId, ParentType) = new[]
        {
            (GetMatterId(Input.TryGetString(Fields.Matter)), MigrationDbContextTables.MatterPacket),
            (GetPotentialNewClientId(Input.TryGetString(Fields.PotentialNewClient)), MigrationDbContextTables.MatterPacket),
        }.FirstValidOrBlank();
        // The definition's name field is tried first, then the record's own name, and the first
        // non-blank one is split into a name and an extension.
        var (Name, Extension) = FileNames.DeduplicateExtension(new[] { Input.TryGetString(Fields.Name), Input.Name }.WhereIsNotBlank().Coalesce());
        var Created_At = Input.TryGetDateTimeOffset(Fields.Created_At);
        // The creator is converted once and reused by the file, the version and the note.
        var Created_By = PolymorphicIds.FromUser(Input.TryGetString(Fields.Created_By).Coalesce());
        var Updated_At = Input.TryGetDateTimeOffset(Fields.Updated_At);

        if (Include_DocumentFile.IsEnabled())
        {
            yield return new Frame<DocumentFilePacket>
            {
                Original =
                {
                    Id = Id,
                    Status = GetPacketStatus(Input, Fields.ActiveStatus),
                    ReferenceCode = Input.TryGetString(Fields.DocumentCode).Coalesce(),
                    Parent = PolymorphicIds.From(ParentId, ParentType),
                    Folder = { RelativePath = FolderNames.JoinFolderName(Input.TryGetString(Fields.ExtraPath).Coalesce().Split('/', '\\')) },
                    File = { Name = Name, Extension = Extension },
                    Created = { At = Created_At, By = Created_By },
                    Updated = { At = Updated_At },
                },
                Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
            }.Create();

            if (Include_DocumentFileVersion.IsEnabled())
            {
                var Version = new Frame<DocumentFileVersionPacket>
                {
                    Original =
                    {
                        Id = Id,
                        ReferenceCode = Input.TryGetString(Fields.Version).Coalesce(),
                        DocumentFile = { Id = Id },
                        File = { Name = Name, Extension = Extension },
                        Created = { At = Created_At, By = Created_By },
                        Updated = { At = Updated_At },
                    },
                    Source = { Content = Serialize(Input) },
                };
                // The cache path is built from the attachments folder, then the folders that
                // FolderizeId derives from the id, then a file named with the id plus the cache
                // extension. The size field is passed along with this path to the comparer.
                var Content = new DocumentFileComparer
                {
                    FullPath = Include_DocumentContent_CachePath.JoinPath([DocumentContentPacket.AttachmentsFolderName, .. DocumentContentPacket.FolderizeId(Id), $"{Id}{DocumentContentPacket.CACHE_EXTENSION}"]),
                    Size = Input.TryGetLong(Fields.Size),
                };

                // The download is passed as a delegate, so ConvertVersionAsync decides whether to
                // call it, using the context's cancellation token. Every item it yields is passed
                // straight through.
                await foreach (var Item in ConvertVersionAsync(Version, Content, () => InputContext.ApiClient.Attachments.DownloadAsync(Id, InputContext.Token)).DefaultAwait())
                {
                    yield return Item;
                }

                // An attachment without a description makes no note.
                if (Include_DocumentFileVersionNote.IsEnabled() && Input.TryGetString(Fields.Description) is { } Description && Description.IsNotBlank())
                {
                    // The note reuses the attachment id, and its parent is the version packet with
                    // that same id, which ties the note to the version emitted above.
                    yield return new Frame<NotePacket>
                    {
                        Original =
                        {
                            Id = Id,
                            Description = TextMember.FromText(Description),
                            Parent = PolymorphicIds.From(Id, MigrationDbContextTables.DocumentFileVersionPacket),
                            Created = { At = Created_At, By = Created_By },
                        },
                    }.CreateIfValid();
                }
            }
        }
    }
}
