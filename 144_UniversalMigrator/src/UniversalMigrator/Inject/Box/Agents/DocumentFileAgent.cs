/*
 * Uploads each document file to Box as one file carrying all its versions, one item per group,
 * with items that have a parent left out. For each item it resolves the destination folder, loads
 * the item's available version frames oldest first and marks as done those up to the newest one
 * that already holds a Box id. It uploads the first remaining version as a new file and each later
 * one as a new version of that file, then renames the file. The file id passes from one upload to
 * the next, so versions must run in order.
 */
using Box.Sdk.Gen.Managers;
using Box.Sdk.Gen.Schemas;
using Framework;
using Microsoft.EntityFrameworkCore;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Box;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.Box.Agents;

internal class DocumentFileAgent : Agent<DocumentFilePacket, FileFull, Include_DocumentFile>
{
    public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }

    protected override IEnumerable<System.Linq.Expressions.Expression<Func<Frame<DocumentFilePacket>, object?>>> ActionPlanBuilder_GroupBy()
    {
        yield return ActionPlanBuilderGrouping.GroupByItem<DocumentFilePacket>();
    }

    protected override IQueryable<Frame<DocumentFilePacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFilePacket>> DbSet)
    {
        // Keeps only frames whose parent is blank.
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentIsBlank();
    }

    /// <summary>
    /// Groups run in parallel up to the web-request limit.
    /// </summary>
    protected override int Maximum_Concurrent_Groups() => AgentConcurrency.WebRequests;

    protected override async Task<FileFull?> InjectItemAsync(
        Frame<DocumentFilePacket> Input,
        ConcurrentInjectorAgent9Context Context,
        AgentContext AgentContext)
    {
        FileFull? result = null;

        // The folder path is split into segments and found or created through the cache; its id is
        // the parent for a newly created file.
        var parentFolderId = await AgentContext.ApiClient.PathHelper.CachedFindOrCreateFolderAsync(Input.Final.Folder.SplitFolderName()).DefaultAwait();
        var versionIds = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();

        var successfulVersionFrames = new HashSet<Frame<DocumentFileVersionPacket>>();

        using var MigrationDbContext = ContextFactory();

        // Only available versions are read, sorted oldest first so the first upload creates the
        // file and later ones stack onto it.
        var versionFrames = FrameFiltering.WhereRowIn(MigrationDbContext.Set<Frame<DocumentFileVersionPacket>>().AsNoTracking(), versionIds).WhereStatusIsAvailable().ToList()
            .OrderByVersionAscending();

        // Walking from the newest back finds the last version that already has a Box id; with
        // v1..v4 where v1 and v2 have ids, v1 and v2 are marked done and only v3 and v4 upload.
        var lastUploadedFrame = versionFrames.AsEnumerable().Reverse().Where(c => c.Result.Id.IsNotBlank()).FirstOrDefault();
        if (lastUploadedFrame is not null)
        {
            // IndexOf + 1 makes Take include the found frame itself.
            successfulVersionFrames.Add(versionFrames.Take(versionFrames.IndexOf(lastUploadedFrame) + 1));
        }

        // With no stored id the first upload creates the file; later versions are added to it.
        var fileId = "";
        if(Input.Result.Id.IsNotBlank())
        {
            var candidateId = Input.Result.Id;
            if(candidateId != null && candidateId.IsNotBlank())
            {
                fileId = candidateId;
            }
        }

        // Set once any upload call returns, even without entries; it gates the rename.
        var uploaded = false;

        foreach (var InputPacket in versionFrames)
        {
            // Each version gets its own tracker, disposed at the end of its iteration.
            await using var progressTracker = ProgressTrackers.WithParameters(InputPacket, ContextFactory, GetType().GetFriendlyNameFull()).Create(out var ProgressTracker);

            using var logger = new ILogger[] { ProgressTracker.Log, Context.Logger }.Aggregate().Build();
            try
            {
                if (successfulVersionFrames.Contains(InputPacket))
                {
                    ProgressTracker.Log.Warning("Skipping duplicate document version");
                    // The using declarations above still dispose the tracker and logger on
                    // continue.
                    continue;
                }

                logger.Information("Uploading {File}", InputPacket.Id);
                using var content = InputPacket.Final.Content.GetStream();

                FileFull? uploadedFile = null;
                // Uploads go under a random name keeping only the extension; the real name is
                // applied after the versions are in.
                var safeFileName = ApiClientPathHelper.SafeFileName($"{Frame.RandomId()}-----{Input.Final.File.Extension}");

                if (fileId.IsNotBlank())
                {
                    var uploadedVersion = await AgentContext.ApiClient.BoxClient.Uploads.UploadFileVersionAsync(
                        fileId,
                        new(
                            new(safeFileName)
                            {
                                ContentModifiedAt = InputPacket.Final.Updated_At_Computed()
                            },
                            content)).DefaultAwait();
                    uploadedFile = uploadedVersion?.Entries?.FirstOrDefault();
                    uploaded = true;
                }
                else
                {
                    var uploadedRoot = await AgentContext.ApiClient.BoxClient.Uploads.UploadFileAsync(
                        new(
                            new(safeFileName, new UploadFileRequestBodyAttributesParentField(parentFolderId))
                            {
                                ContentModifiedAt = InputPacket.Final.Updated_At_Computed()
                            },
                            content)).DefaultAwait();
                    uploadedFile = uploadedRoot?.Entries?.FirstOrDefault();
                    // The new file's id becomes the target for the following versions.
                    fileId = uploadedFile?.Id;
                    uploaded = true;
                }

                if (uploadedFile is not null)
                {
                    SetResultValues(InputPacket.Result, uploadedFile);
                    InputPacket.Action.Group = Context.Action_Group_Success;
                    result = uploadedFile;
                    // fileId follows the id of the latest returned file.
                    fileId = result?.Id;
                }
            }
            catch (Exception e)
            {
                e.Ignore();
                logger.Error(e);
                ProgressTracker.Error(e);
                // A failed version is logged and marked failed, and the loop moves on to the next
                // version.
                InputPacket.Action.Group = Context.Action_Group_Failure;
            }
        }

        if(uploaded && fileId.IsNotBlank())
        {
            // The plain name is tried first; if that rename throws, the name with the file id
            // appended is tried.
            foreach (var candidateName in new[]
                {
                    Input.Final.File.FileNameAndExtension(),
                    IFileNames.FileNameAndExtension($"{Input.Final.File.Name}-{fileId}.", Input.Final.File.Extension),
                })
            {
                var fileCandidate = ApiClientPathHelper.SafeFileName(candidateName);
                try
                {
                    // A null response keeps the last uploaded file as the result; break stops
                    // after the first rename that succeeds.
                    result = await AgentContext.ApiClient.BoxClient.Files.UpdateFileByIdAsync(
                        fileId,
                        new()
                        {
                            Name = fileCandidate
                        },
                        new UpdateFileByIdQueryParams(),
                        new UpdateFileByIdHeaders()).DefaultAwait() ?? result;
                    break;
                }
                catch (Exception e)
                {
                    e.Ignore();
                    Context.Logger.Error(e);
                }
            }
        }
        // The result is the renamed or last uploaded file, or null if no upload returned a file.
        return result;
    }
}
