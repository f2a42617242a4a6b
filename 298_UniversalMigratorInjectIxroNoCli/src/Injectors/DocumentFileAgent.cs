/*
 * Uploads a migrated document, with its version history, into a Clio matter folder.
 * InjectItemAsync resolves the matter and finds or creates the target folder, then loads the
 * document's version rows in ascending order. It uploads each version, either under the folder or
 * under the document made by the previous version. A version whose SHA1 already exists in the
 * folder reuses that document instead of uploading. A closing pass aligns the document's
 * Received_At with the computed update time, and the last recorded failure is logged once.
 */
using System.Linq.Expressions;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Data.ExternalProperties;
using CYNOVIA.Clio.Http.Operations;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IxroNo.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IxroNo.Clio.Agents.Injectors;

/// <summary>
/// Returns the uploaded DocumentJson per packet, or null when the packet is skipped or nothing was
/// uploaded.
/// </summary>
internal class DocumentFileAgent : Agent<DocumentFilePacket, long, DocumentJson, DocumentFileAgentOptions>
{
    /// <summary>
    /// Version rows indexed by document id; they select which DocumentFileVersionPacket rows are
    /// loaded as this document's history.
    /// </summary>
    public required DocumentFileVersion_Rows DocumentVersions
    {
        protected get;
        init;
    }
    public required MatterIdResolver MatterIdResolver
    {
        protected get;
        init;
    }
    public required FastFolderSynchronizer Folders
    {
        protected get;
        init;
    }

    /// <summary>
    /// Groups the action plan by item alone, so each document packet is planned separately.
    /// </summary>
    protected override IEnumerable<Expression<Func<Frame<DocumentFilePacket>, object>>> ActionPlanBuilder_GroupBy()
    {
        yield return ActionPlanBuilderGrouping.GroupByItem<DocumentFilePacket>();
    }

    protected override async Task<DocumentJson?> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        DocumentJson? fileSystemEntry = null;

        var cachedClient = ApiClients.DefaultClient;

        // Skips the packet when there is no API client, when its result already has an id, or when
        // its parent is not a matter packet.
        if (cachedClient is null || !Input.Result.Id.IsBlank() || Input.Final.Parent.Type != MigrationDbContextTables.MatterPacket)
        {
            return fileSystemEntry;
        }

        // A matter without a resolved id cannot host folders, so the packet is skipped.
        var matterId = MatterIdResolver.Value;

        if (!matterId.HasValue)
        {
            return fileSystemEntry;
        }

        // Builds the folder path segments from the relative path, and the folder is created under
        // the matter when missing.
        var folderSegments = DocumentFolderAgent.SafePath(Input.Final.Folder.RelativePath);

        var folder = await cachedClient.FindOrCreateFolder.ByPath(
            matterId.Value,
            FileSystemEntryParentType.Matter,
            folderSegments
        ).InvokeAsync().DefaultAwait();

        // A missing entry in the index yields an empty sequence, so a document with no versions
        // loads no history and uploads nothing.
        var dependencies = DocumentVersions.ByDocumentId.TryGetValue(Input.Id, null)
            .EmptyIfNull()
            .Select(x => x.Row);

        using var ContextLocal = ContextFactory();

        var history = await ContextLocal.DbSet<DocumentFileVersionPacket>().AsNoTracking()
            .WhereRowIn(dependencies).ToListAsync().DefaultAwait();
        // Ascending version order matters because each upload becomes the parent of the next one.
        List<Frame<DocumentFileVersionPacket>> orderedHistory = [.. history.OrderByVersionAscending()];

        // Drops the first version that already has a result id and every version before it. For
        // example, with versions 1 to 4 and version 2 already uploaded, only 3 and 4 remain.
        var earliestUploaded = orderedHistory.FirstOrDefault(x => x.Result.Id.IsNotBlank());

        if (earliestUploaded is not null)
        {
            var index = orderedHistory.IndexOf(earliestUploaded);
            index++;
            orderedHistory = [.. orderedHistory.TakeRange(index..)];
        }

        // The folder decides the initial parent id and type; these are overwritten once any
        // version uploads.
        var parent = FileSystemEntryParentTypes.Detect(folder);
        long parentId = parent.Item1;
        FileSystemEntryParentType parentType = parent.Item2;

        Exception? exception = null;
        DocumentJson? searched = null;

        if (Input.Result.Id.Parse().AsLong().TryGetValue(out var existingId))
        {
            searched = await cachedClient.Documents
                .GetItem
                .FromCacheOrWeb
                .WithId(existingId)
                .InvokeAsync()
                .DefaultAwait();
            parentId = existingId;
            parentType = FileSystemEntryParentType.Document;
        }

        // A failure in one version is caught and logged, and the loop goes on with the next
        // version.
        foreach (var item in orderedHistory)
        {
            await using var tracker = ProgressTrackers.WithParameters(item, ContextFactory, GetType().GetFriendlyNameFull()).Create(out var progress);
            try
            {
                // Cleared on each pass, so after the loop this holds only a failure from the final
                // version.
                exception = null;
                var name = IFileNames.FileNameAndExtension(Input.Final.File, FileSystemEntryJsonValidator.Name_MaxLength);

                // Dates on the document take precedence; otherwise the first version's creation
                // time and the last version's update time are used.
                var createdAt = Input.Final.Created.At ?? orderedHistory.FirstOrDefault()?.Final.Created.At;
                var updatedAt = Input.Final.Updated.At ?? orderedHistory.LastOrDefault()?.Final.Updated.At;

                // Stores the hash back on the version so it is not computed again and can be
                // matched by the search below.
                var fileHash = item.Final.Meta_Signature_SHA1_GetOrCompute();
                item.Final.Meta.Signature.SHA1 = fileHash;

                // Starts from the current document's external properties when one is known, so
                // only changed values go into the delta.
                var property = searched?.External_Properties() ?? new ExternalPropertyState();
                property.SetValue(StandardExternalProperties.Created_At_Custom, createdAt);
                property.SetValue(StandardExternalProperties.Updated_At_Custom, updatedAt);
                property.SetValue(StandardExternalProperties.SHA1, fileHash);

                var properties = property.DeltaOperations();

                DocumentJson? uploaded = null;

                // Deduplication by content is tried only while the parent is still a folder,
                // meaning before any version of this document was uploaded.
                if (uploaded is null && parentType == FileSystemEntryParentType.Folder)
                {
                    var parentIdLocal = parentId;
                    // Filters on documents in that folder whose SHA1 external property equals this
                    // hash, and takes at most one match.
                    var filters = RequestJson.Empty() + FilterRequests.Parent_Id(parentIdLocal) + FilterRequests.External_Property(StandardExternalProperties.SHA1.Name, fileHash) + FilterRequests.Limit1();
                    var request = cachedClient.Documents.AdaptiveSearch.AsPages(filters);
                    var result = await request.EnumerateItemsAsync().FirstOrDefaultAsync().DefaultAwait();

                    if (result is not null)
                    {
                        parentType = FileSystemEntryParentType.Document;
                        parentId = result.Id;
                        uploaded = result;
                    }
                }

                if (uploaded is null)
                {
                    DocumentUploadRequest uploadRequest = new()
                    {
                        Name = name,
                        Parent_Id = parentId,
                        Parent_Type = parentType,
                        External_Properties = properties,
                        Received_At = updatedAt,
                    };

                    // Upload requests with names over the validator limit are rejected before the
                    // stream is opened.
                    if (name.Length > FileSystemEntryJsonValidator.Name_MaxLength)
                    {
                        throw new InvalidOperationException($"The name is longer than {FileSystemEntryJsonValidator.Name_MaxLength} characters.");
                    }

                    using var source = item.Final.Content.GetStream();

                    // 10 × 1024³ = 10,737,418,240 bytes; streams at or above this size throw
                    // instead of uploading.
                    const long inMemoryUploadLimit = 10L * 1024 * 1024 * 1024;
                    if (source.Length >= inMemoryUploadLimit)
                    {
                        throw new InvalidOperationException(
                            "Document exceeds the 10GB in-memory upload limit. "
                            + "Use IDocumentsEndpoint.UploadItem.InChunksAsync for large files.");
                    }
                    uploaded = await cachedClient.Documents
                        .UploadItem
                        .ByData(uploadRequest, () => source, DocumentPartitionerProvider: null)
                        .InvokeAsync()
                        .DefaultAwait();
                }

                // A found or uploaded document becomes the parent, so the next version is attached
                // to it as a new version.
                if (uploaded is not null)
                {
                    var createdAtLocal = MigrationStartedAt.Value;
                    searched = uploaded;
                    parentId = searched.Id;
                    parentType = FileSystemEntryParentType.Document;
                    existingId = parentId;

                    fileSystemEntry = searched;

                    // Writes the latest version's values into this version's result, which the
                    // earliest-uploaded check reads on later runs.
                    TrySetResultValues(item.Result, fileSystemEntry?.Latest_Document_Version);
                    item.History.Start(createdAtLocal);
                }
            }
            catch (Exception ex)
            {
                AgentLogger.Error(ex);
                progress.Error(ex);
                exception = ex;
            }
        }
        // Runs after all versions so the final Received_At reflects the document's computed update
        // time rather than the last upload's.
        if 
        (
            Input.Final.Updated_At_Computed() is { } expectedReceivedAt
            && searched is not null
            && searched.Received_At != expectedReceivedAt
        )
        {
            try
            {
                DocumentRequest request = new()
                {
                    Received_At = expectedReceivedAt
                };

                searched = await cachedClient.Documents
                    .UpdateItem
                    .WithId(searched.Id, request)
                    .InvokeAsync()
                    .DefaultAwait();
            }
            catch (Exception EX)
            {
                // A failed date update does not stop the method; it replaces any earlier failure
                // as the one logged below.
                EX.Ignore();
                exception = EX;
            }
        }

        // Failures are logged to the context logger once, without throwing, and whatever was
        // uploaded is still returned.
        if (exception is not null)
        {
            Context.Logger.Error(exception);
        }

        return fileSystemEntry;
    }
}
