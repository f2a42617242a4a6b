/*
 * Turns custom precedent records from the cache into migration packets. A folder item becomes a
 * folder packet. A document item becomes a file packet plus one version packet per selected
 * version, and each version's content is downloaded to a local path. Feature flags gate every kind
 * of packet. Every packet is parented to the same virtual matter record. Download failures become
 * error packets that go out just before the version packet they affect.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CustomPrecedents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.Precedent;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.PrecedentProfiles;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

internal class DocumentFileAgent_Precedent_Custom : DocumentFileAgent_Precedent<CustomPrecedent>
{
    /// <summary>
    /// Serves two roles: it is the item source for GetItemsAsync, and its ById lookup resolves
    /// folder paths.
    /// </summary>
    public required CustomPrecedentCache Cache { protected get; init; }
    public required Activate_DocumentFileAgent_Precedent_Custom Activate { protected get; init; }

    /// <summary>
    /// The agent runs only when the base agent is enabled and IsEnabledWithout passes for the
    /// Activate setting.
    /// </summary>
    protected override bool IsEnabled()
        => base.IsEnabled()
        && IsEnabledWithout([Activate]);

    protected override string GetFolderPath(PrecedentBase Input)
        => GetFolderPath(Input, Cache.ById);
    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomPrecedent Input, QueryExtractorInputContext InputContext)
    {
        // With no default API client, nothing is yielded at all, not even folder packets that need
        // no download.
        if (ApiClients.DefaultClient is not { } ApiClient)
            yield break;

        // This id is the folder or file packet's Id, the DocumentFile.Id of each version, and the
        // prefix of each version id, so all of them must stay in step.
        string ParentId = Frame.AggregateId(idof<CustomPrecedentCache>(), Input.Version?.RecordId);
        string FolderPath = GetFolderPath(Input);
        PacketStatus PacketStatus = AgentHelpers.GetPacketStatus(Input);
        string Content = Serialize(Input);

        string PolymorphicParent = VirtualRecords.Matter.CustomTemplates.Id;
        string PolymorphicParentType = MigrationDbContextTables.MatterPacket;
        // An item that is neither a folder nor a document yields nothing.
        if (IsFolder(Input))
        {
            if (!FlagOptions.IsEnabled(Include_DocumentFolder))
                yield break;

            Frame<DocumentFolderPacket> Document = new()
            {
                Original =
                {
                    Status = PacketStatus,
                    Id = ParentId,
                    Folder = { RelativePath = FolderPath },
                    Parent = PolymorphicIds.From(PolymorphicParent, PolymorphicParentType),
                },
                Source = { Content = Content },
            };
            yield return Document.Create();
        }
        else if (IsDocument(Input))
        {
            // The file packet has its own flag, so versions are still emitted when the file flag
            // is off.
            if (FlagOptions.IsEnabled(Include_DocumentFile))
            {
                string Name = Input.Name.Coalesce();
                string Extension = Input.Type.Coalesce();

                Frame<DocumentFilePacket> Document = new()
                {
                    Original =
                    {
                        Status = PacketStatus,
                        Id = ParentId,
                        DisplayOrder = Input.SortOrder,
                        ReferenceCode = Input.Code.Coalesce(),
                        Folder = { RelativePath = FolderPath },
                        File = { Name = Name, Extension = Extension },
                        Parent = PolymorphicIds.From(PolymorphicParent, PolymorphicParentType),
                    },
                    Source = { Content = Content },
                };
                yield return Document.Create();
            }

            if (Include_DocumentFileVersion.IsEnabled())
                foreach ((int DisplayOrder, DocumentVersion Item) in (Input.DocumentVersions?.DocumentVersion).EmptyIfNull().WithIndexes().Where(x => Include_DocumentFileVersion.Includes_Version(x.Item.DocumentVersionId == Input.DocumentVersions?.LatestDocumentVersionId)).ToList())
                {
                    string Id = Frame.AggregateId(ParentId, Item.DocumentVersionId);
                    Exception? Exception;
                    // The file name is the record id and display order aggregated, dotted with
                    // Input.Type. A blank record id is dropped from the name.
                    string FullPath = Include_DocumentContent.JoinPath([idof<CustomPrecedentCache>(), .. DocumentContentPacket.FolderizeId(Input.Version?.RecordId), new[] { Frame.AggregateId(new[] { Input.Version?.RecordId, $"{DisplayOrder}" }.WhereIsNotBlank()), Input.Type }.JoinDot()]);

                    DocumentFileComparer Acquisition = new() { FullPath = FullPath };
                    // The version's, document's and precedent's types are passed together as type
                    // candidates.
                    Exception = await Acquisition.AcquireAsync(() => ApiClient.DocumentBlob.TryDownloadAsync(Item.DocumentVersionId, [Item.Type, Input.DocumentType, Input.Type])).DefaultAwait();

                    // Error packets are yielded first. The version packet still follows, with its
                    // status taken from the exception.
                    foreach (Frame<ErrorPacket> Document in Frame.FromExceptions(Exception, Id, MigrationDbContextTables.DocumentFileVersionPacket))
                        yield return Document;

                    Frame<DocumentFileVersionPacket> DocumentFileVersion = new()
                    {
                        Original =
                        {
                            Id = Id,
                            DisplayOrder = DisplayOrder,
                            Content = { FromPath = FullPath },
                            DocumentFile = { Id = ParentId },
                            Created = { At = Item.Date },
                        },
                        Source = { Content = Serialize(Item) },
                    };
                    yield return DocumentFileVersion.Create().WithStatus(Exception);
                }
        }
    }
    /// <summary>
    /// The cache is returned directly as the async sequence of items.
    /// </summary>
    protected override IAsyncEnumerable<CustomPrecedent> GetItemsAsync(CancellationToken Token)
        => Cache;
}
