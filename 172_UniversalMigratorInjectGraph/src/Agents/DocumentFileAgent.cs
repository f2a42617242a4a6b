/*
 * Uploads one migrated document and its versions to a Microsoft Graph drive so that the versions
 * become content revisions of a single drive item. InjectItemAsync creates the target folder from
 * the document's folder path and loads the document's available version rows, ordered by version.
 * It skips every row up to the last one that already has a result, and reuses a drive item already
 * recorded on the document. Each remaining version is uploaded in order, with one PUT or through
 * an upload session, and marked success or failure. The item is then renamed to the document's own
 * file name.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Graph;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Connectivity.Graph;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using Framework;
using Microsoft.EntityFrameworkCore;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using FileSystemInfo = Microsoft.Graph.Models.FileSystemInfo;

namespace UniversalMigrator.Inject.Graph.Agents
{
    /// <summary>
    /// Agent for document packets whose result is a DriveItem; the two required properties below
    /// must be supplied when the agent is created.
    /// </summary>
    class DocumentFileAgent : Agent<DocumentFilePacket, DriveItem, Include_DocumentFile>
    {
        /// <summary>
        /// Builds the folder chain for a path; the returned folder's Id is the parent for new
        /// items, and its ParentReference supplies the drive.
        /// </summary>
        public required CreateFolderAction CreateFolderAction { protected get; init; }
        /// <summary>
        /// Lookup from a document id to the rows of its version packets, read through
        /// Value_To_Rows.
        /// </summary>
        public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }
        /// <summary>
        /// Returns the last DriveItem obtained from an upload, date patch or rename; earlier values
        /// are kept when a later call gives null.
        /// </summary>
        protected override async Task<DriveItem> InjectItemAsync(Frame<DocumentFilePacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
        {
            DriveItem? Result = default;
            // Only documents whose parent row is a matter packet are accepted.
            this.StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type, [MigrationDbContextTables.MatterPacket]);

            {
                var PathFragments = FolderNames.SplitFolderName(Input.Final.Folder);

                // The folder must exist before any upload, because new items are created by path
                // under its Id.
                DriveItem docLibFolderDriveItem = await CreateFolderAction.CreateFolderAsync<DocumentFilePacket>(this.StorageAccess, PathFragments, Input).DefaultAwait();

                // A blank drive id throws here, so the whole document fails before any version is
                // touched.
                string? DriveId = docLibFolderDriveItem.ParentReference?.DriveId;

                if (DriveId.IsBlank())
                {
                    throw new InvalidOperationException();
                }

                var FinalName = Input.Final.File.FileNameAndExtension();

                // These are the rows of all versions of this document; the query below keeps only
                // those whose status is available.
                var Versions = this.Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();

                var ChunkToIndex = new HashSet<Frame<DocumentFileVersionPacket>>();

                using var StorageDbContext = this.ContextFactory();

                var Query = StorageDbContext.Set<Frame<DocumentFileVersionPacket>>().AsNoTracking().WhereRowIn(Versions).WhereStatusIsAvailable().ToList();

                var OrderedQuery = Query.OrderByVersionAscending();

                // Finds the newest version that already has a result id, meaning it was uploaded
                // on an earlier run.
                var SearchBackwordsForRowToStopBefore = OrderedQuery.AsEnumerable().Reverse().Where(x => x.Result.Id.IsNotBlank()).FirstOrDefault();

                if (SearchBackwordsForRowToStopBefore is not null)
                {
                    // Example: versions v1 to v4 where only v2 has a result id gives index 1, so
                    // IndexToStopBefore is 2 and v1 and v2 go into the skip set while v3 and v4
                    // are uploaded.
                    var IndexToStopBefore = OrderedQuery.IndexOf(SearchBackwordsForRowToStopBefore) + 1;

                    ChunkToIndex.Add(OrderedQuery.Take(IndexToStopBefore));
                }

                string? ItemId = null;

                bool HasRecord = false;
                bool ChunkAlreadyExists = false;
                // When the document's own result parses to a drive id and item id, later uploads
                // go onto that existing item as new content, and that drive id replaces the
                // folder's.
                if (Input.Result.Id.IsNotBlank() && DriveItemResult.TryParse(Input.Result.Id, null, out var Info) &&
                    Info.DriveId is not null && Info.DriveId.IsNotBlank() && 
                    Info.Id is not null && Info.Id.IsNotBlank())
                {
                    DriveId = Info.DriveId;
                    ItemId = Info.Id;                    
                    ChunkAlreadyExists = true;
                }

                // Order matters: after the first upload, each later version is written onto the
                // ItemId left by the one before it, so it becomes the next revision.
                foreach (Frame<DocumentFileVersionPacket>? Version in OrderedQuery)
                {
                    // Each version has its own progress tracker and combined log, disposed when
                    // the iteration ends.
                    await using var ProgressTracker = ProgressTrackers.WithParameters(Version, this.ContextFactory, this.GetType().GetFriendlyNameFull()).Create(out var ProgressTrackerData);

                    using var LogWithProgress = new[] { ProgressTrackerData.Log, Context.Logger }.Aggregate().Build();

                    try
                    {
                        // Skipped versions keep their stored result and action group unchanged.
                        if (ChunkToIndex.Contains(Version))
                        {
                            ProgressTrackerData.Log.Warning("Chunk already exists");
                            continue;
                        }

                        LogWithProgress.Information("Chunk {Chunk}", Version.Id);


                        {
                            using var FileContent = Version.Final.Content.GetStream();

                            DriveItem? driveItem = default;

                            // A new item is first created under a random Chunk name with the
                            // document's extension; the real name is applied only after the loop.
                            var FileName = UniversalMigrator.Connectivity.Graph.FileSystem.SafeFileName($"Chunk-{Frame.RandomId()}.{Input.Final.File.Extension}");

                            if (ItemId.IsBlank())
                            {
                                LogWithProgress.Information("Creating placeholder item with filename FileName {FileName}", FileName);
                            }

                            // Content shorter than 26,240,000 bytes is sent in a single PUT;
                            // anything larger goes through an upload session.
                            if (FileContent.Length < 26240000)
                            {
                                LogWithProgress.Information("Uploading small file");
                                // With a known item the PUT replaces its content; otherwise a new
                                // item is created by path under the folder.
                                if (ItemId.IsNotBlank())
                                {
                                    driveItem = await AgentContext.ApiClient.Client
                                                .Drives[DriveId]
                                                .Items[ItemId]
                                                .Content
                                                .PutAsync(FileContent)
                                                .DefaultAwait();
                                }
                                else
                                {
                                    driveItem = await AgentContext.ApiClient.Client
                                                .Drives[DriveId]
                                                .Items[docLibFolderDriveItem.Id!]
                                                .ItemWithPath(FileName)
                                                .Content
                                                .PutAsync(FileContent)
                                                .DefaultAwait();
                                    // Remembering the new id makes the following versions target
                                    // this item, and HasRecord enables the final rename.
                                    ItemId = driveItem?.Id;
                                    HasRecord = true;
                                }

                                // The timestamps are patched separately, because the single PUT
                                // carries only the content.
                                if (Version.Final.Created.At is not null || Version.Final.Updated.At is not null)
                                {
                                    var updateDriveItem = new DriveItem
                                    {
                                        FileSystemInfo = new FileSystemInfo
                                        {
                                            CreatedDateTime = Version.Final.Created.At,
                                            LastModifiedDateTime = Version.Final.Updated.At
                                        }
                                    };
                                    try
                                    {
                                        var Updated = await AgentContext.ApiClient.Client
                                          .Drives[DriveId]
                                          .Items[ItemId]
                                          .PatchAsync(updateDriveItem)
                                          .DefaultAwait();
                                        Result = Updated ?? Result;
                                    }
                                    catch (Exception E)
                                    {
                                        //log that we wasn't able to adjust the created and modified date
                                        E.Ignore();
                                        Context.Logger.Error(E);
                                        ProgressTrackerData.Error(E);
                                    }
                                }
                            }
                            else
                            {
                                LogWithProgress.Information("Uploading large file");
                                var uploadSession = default(UploadSession?);
                                {
                                    // The session asks for rename on name conflict and takes the
                                    // version's dates, falling back to the document's dates when
                                    // they are absent.
                                    var createSession = new Microsoft.Graph.Drives.Item.Items.Item.CreateUploadSession.CreateUploadSessionPostRequestBody
                                    {
                                        AdditionalData = new Dictionary<string, object>
                                        {
                                            { AdditionalProperties.ConflictBehavior, AdditionalProperties.ConflictBehavior_Rename }
                                        },
                                        Item = new DriveItemUploadableProperties
                                        {
                                            FileSystemInfo = new FileSystemInfo
                                            {
                                                CreatedDateTime = Version.Final.Created.At ?? Input.Final.Created.At,
                                                LastModifiedDateTime = Version.Final.Updated.At ?? Input.Final.Updated.At
                                            }
                                        }
                                    };
                                    if (ItemId.IsNotBlank())
                                    {
                                        uploadSession = await AgentContext.ApiClient.Client
                                    .Drives[DriveId]
                                    .Items[ItemId]
                                    .CreateUploadSession
                                    .PostAsync(createSession)
                                    .DefaultAwait();
                                    }
                                    else
                                    {
                                        uploadSession = await AgentContext.ApiClient.Client
                                                   .Drives[DriveId]
                                                   .Items[docLibFolderDriveItem.Id!]
                                                   .ItemWithPath(FileName)
                                                   .CreateUploadSession
                                                   .PostAsync(createSession)
                                                   .DefaultAwait();
                                        // In this path ItemId is not set here; it is taken from
                                        // the upload result further down.
                                        HasRecord = true;
                                    }
                                }

                                LogWithProgress.Information("Upload session created {ExpirationDateTime}", uploadSession?.ExpirationDateTime);

                                LogWithProgress.Information("Uploading");

                                var uploadTask = new LargeFileUploadTask<DriveItem>(uploadSession, FileContent);

                                // The upload task sends the stream in pieces to the session URL;
                                // when it yields no item, driveItem stays null and the version is
                                // neither marked nor recorded.
                                var uploadResult = await uploadTask.UploadAsync(
                                  progress: null).DefaultAwait();

                                var uploadedItem = uploadResult?.ItemResponse;
                                driveItem = uploadedItem;
                            }

                            if (driveItem is not null)
                            {
                                // Takes the first entry the versions listing returns, which is
                                // stored with the item in the version's result.
                                var LastVersion = await AgentContext.ApiClient.Client
                                      .Drives[DriveId]
                                      .Items[driveItem.Id]
                                      .Versions
                                      .ListAsync()
                                      .FirstOrDefaultAsync()
                                      .DefaultAwait();



                                SetResultValues(Version.Result, (driveItem, LastVersion));

                                Version.Action.Group = Context.Action_Group_Success;
                                Result = driveItem ?? Result;
                                // Keeps ItemId on the item that was just written, which also
                                // covers the large-file path.
                                ItemId = Result?.Id;
                            }
                        }

                    }
                    catch (Exception E)
                    {
                        E.Ignore();
                        LogWithProgress.Error(E);
                        ProgressTrackerData.Error(E);
                        Version.Action.Group = Context.Action_Group_Failure;
                    }


                }

                // The rename runs when the item came from the document's result or was created in
                // this run; it does not run if every version was skipped and none was recorded.
                if (ChunkAlreadyExists || HasRecord)
                {
                    var FinalFileName = Input.Final.File.FileNameAndExtension();

                    // The sanitized name is tried first and the unchanged name only if that PATCH
                    // throws; the first success ends the loop.
                    foreach (var FileName in new[] { System.IO.FileSystem.SafeFileName(FinalFileName), FinalFileName })
                    {
                        // Renames the item, sets its parent to the target folder and applies the
                        // document's dates, again asking for rename on name conflict.
                        DriveItem Place_Holder = new DriveItem
                        {
                            Name = FileName,
                            ParentReference = new ItemReference
                            {
                                Id = docLibFolderDriveItem.Id
                            },
                            FileSystemInfo = new FileSystemInfo
                            {
                                CreatedDateTime = Input.Final.Created.At,
                                LastModifiedDateTime = Input.Final.Updated.At
                            },
                            AdditionalData = new Dictionary<string, object>
                            {
                                { AdditionalProperties.ConflictBehavior, AdditionalProperties.ConflictBehavior_Rename }
                            }
                        };


                        try
                        {
                            Context.Logger.Information("Creating place_holder doc {Place_Holder}", FileName);
                            var Updated = await AgentContext.ApiClient.Client
                              .Drives[DriveId]
                              .Items[ItemId]
                              .PatchAsync(Place_Holder)
                              .DefaultAwait();

                            Result = Updated ?? Result;
                            Context.Logger.Information("Created place_holder");
                            break;
                        }
                        catch (Exception E)
                        {
                            E.Ignore();
                            Context.Logger.Error(E);
                        }
                    }
                }
            }
            // Result is still null when no upload, date patch or rename produced an item.
            return Result!;
        }
    }
}
