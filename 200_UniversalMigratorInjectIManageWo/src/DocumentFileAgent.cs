/*
 * Uploads one source document and its versions into a matter workspace folder, or updates an
 * existing target document. InjectItemAsync first checks the parent type, file extension, matter,
 * category and user mappings, then gets the target folder under the matter's workspace through the
 * API client. If the frame already has a result id, the document is moved when none of its
 * locations sits in that folder, and its name, extension, class and subclass are patched; failures
 * there are only logged. Next it loads the document's version frames, drops every version up to
 * the last one that already has a result id, and uploads the rest in ascending order. Each upload
 * becomes the target of the next one.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class DocumentFileAgent : Agent<DocumentFilePacket, DocumentFileSummaryJson, Include_DocumentFile>
{
    /// <summary>
    /// Lookups from source ids to results of earlier stages; the matter result supplies the
    /// workspace id that roots the folder path and the custom keys set on every uploaded version.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, MatterResultId> Matters { protected get; init; }
    public required Map_Id_To_Result<DocumentCategoryPacket, DocumentCategoryResultId> DocumentCategories { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    /// <summary>
    /// Read through Value_To_Rows, keyed by the document frame id, to find the rows of this
    /// document's versions.
    /// </summary>
    public required Map_Id_To_DocumentFileId<DocumentFileVersionPacket> Map_Id_To_DocumentFileId { protected get; init; }
    /// <summary>
    /// ByIds is used twice: Contains checks the extension, and its keys are passed as the allowed
    /// values when that check fails.
    /// </summary>
    public required DocumentTypeApiCache_ByAppExtension ValidFileExtensions { protected get; init; }

    protected override IEnumerable<Expression<Func<Frame<DocumentFilePacket>, object>>> ActionPlanBuilder_GroupBy()
    {
        // Frames are grouped by the relative path of their final folder.
        yield return x => x.Final.Folder.RelativePath;
    }

    protected override async Task<DocumentFileSummaryJson?> InjectItemAsync(Frame<DocumentFilePacket> Input, AgentContext Context)
    {
        // Stays null through the existing-document branch; only the first successful version
        // upload sets it, so later uploads never replace it.
        DocumentFileSummaryJson? Result = null;

        // NOTE: Check for invalid data that should have already been cleaned prior to execution

        // Check that we're not trying to add an illegal document type

        StorageAccess.AssertIfInvalid(Input, x => x.Final.Parent.Type, x => x.Final.Parent.Type,
                [MigrationDbContextTables.MatterPacket]);

        // The assertion runs only for an extension missing from ByIds, with the known extensions
        // given as the allowed set.
        if (!ValidFileExtensions.ByIds.Contains(Input.Final.File.Extension))
            StorageAccess.AssertIfInvalid(Input, x => x.Final.File.Extension, x => x.Final.File.Extension,
                ValidFileExtensions.ByIds.Select(x => x.Key));

        var Matter = StorageAccess.GetOrThrow(Input, Matters,
                x => x.Final.Parent.Id, x => x.Final.Parent.Id);

        (string Class, string SubClass) = GetClass(Context, Input, x => x.Final.DocumentCategory.Id, x => x.Final.DocumentCategory.Id, DocumentCategories);

        // An empty folder path throws here, before any API call is made.
        var Folders = GetSafeFolderName(FolderNames.SplitFolderName(Input.Final.Folder)).ToImmutableArray();

        if (Folders.IsEmpty)
        {
            throw new InvalidOperationException("The provided document folder must not be empty.");
        }

        // These document-level users serve as fallbacks for each version's Author, Operator and
        // Editor when the version has no mapped user of its own.
        var Document_Author = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Created_OnBehalfOf_Computed(), x => x.Final.Created.OnBehalfOf.Id);
        var Document_Operator = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Created_By_Computed(), x => x.Final.Created.By.Id);
        var Document_Editor = StorageAccess.GetIfPresentOrThrow(Input, Users, x => x.Final.Updated_By_Computed(), x => x.Final.Updated.By.Id);

        var Custom1 = Matter.Custom1_Key;
        var Custom2 = Matter.Custom2_Key;

        // The returned type and id are the upload target for a new document; for an existing
        // document they also name the folder it must end up in.
        var (Parent_WsType, Parent_Id) = await Context.ApiClient.ContainerItem.CachedFindOrCreateFolderAsync(Context.User.Customer_Id,
            Context.Library.Id, WsType.Workspace, Matter.Workspace_Id, Folders).DefaultAwait();

        var Document_Id = Input.Result.Id;

        if (Document_Id.IsNotBlank())
        {
            var Locations = await Context.ApiClient.DocumentFile.GetLocationsAsync(Context.User.Customer_Id,
                Context.Library.Id, Document_Id).DefaultAwait();

            // A move happens only when at least one location exists and none has the target folder
            // as direct parent; the source folder comes from the last location. Example: locations
            // in folders A and B with target C moves the document from B to C, while no locations
            // means no move.
            if (!Locations.Any(x => x.DirectParent?.Id == Parent_Id) && Locations.LastOrDefault() is not null)
            {
                Context.Logger.Information("Existing document found in a different folder. Moving feature execution.");

                var MoveCommand = new MoveDocumentCommand
                {
                    Dest_Folder_Id = Parent_Id,
                    Update_Profile = true,
                    Update_Security = true,
                };

                // Move failures are logged and swallowed, so the patch and the version uploads
                // still run.
                try
                {
                    await Context.ApiClient.DocumentFile.MoveItemAsync(
                        Context.User.Customer_Id, Context.Library.Id,
                        Locations.LastOrDefault()!.DirectParent?.Id,
                        Document_Id, MoveCommand).DefaultAwait();
                }
                catch (Exception Ex)
                {
                    Ex.Ignore();
                    Context.Logger.Error(Ex);
                }

                Context.Logger.Information("Done");
            }

            try
            {
                var FileName = GetSafeFileName(Input.Final.File.Name);
                var Extension = Input.Final.File.Extension;

                var Command = new PatchDocumentCommand
                {
                    Name = FileName,
                    Extension = Extension,
                };

                // Class and SubClass go into the patch only when not blank; otherwise they are
                // left unset in the command.
                if (Class.IsNotBlank())
                    Command = Command with { Class = Class };

                if (SubClass.IsNotBlank())
                    Command = Command with { SubClass = SubClass };

                await Context.ApiClient.DocumentFile.UpdateItemAsync(
                    Context.User.Customer_Id, Context.Library.Id,
                    Document_Id, Command).DefaultAwait();
            }
            catch (Exception Ex)
            {
                Ex.Ignore();
                Context.Logger.Error(Ex);
            }

            Context.Logger.Information("Done");
        }

        if (Result is null)
        {
            // Find document versions

            var WsType = Parent_WsType;
            var Id = Parent_Id;

            // All version rows mapped to this document frame, whatever their status.
            var Versions = Map_Id_To_DocumentFileId.Value_To_Rows[Input.Id].ToList();

            var VersionUploads = new HashSet<Frame<DocumentFileVersionPacket>>();

            using var Context_Inner = ContextFactory();

            // Only versions with available status are kept, sorted by ascending version.
            var UploadedOrdered = FrameFiltering.WhereStatusIsAvailable
                (Context_Inner.Set<Frame<DocumentFileVersionPacket>>().WhereRowIn(Versions))
                .ToList()
                .OrderByVersionAscending();

            // Determine what document versions have already been uploaded, so we will skip uploading them again

            var Seek = UploadedOrdered.LastOrDefault(
                x => x.Result.Id.IsNotBlank());

            // Everything up to and including the last version with a result id is treated as
            // uploaded. Example: v1 (id), v2 (no id), v3 (id), v4 (no id) gives Index 3, so only
            // v4 is uploaded and v2 is skipped as well.
            if (Seek is not null)
            {
                var Index = UploadedOrdered.IndexOf(Seek) + 1;
                VersionUploads.Add(UploadedOrdered.Take(Index));
                UploadedOrdered = UploadedOrdered.Skip(Index).ToList();
            }

            // Every remaining version's user mappings are checked before any upload, so a bad
            // mapping stops the document before it is partly uploaded.
            foreach (var X in UploadedOrdered)
            {
                // Throw if invalid

                StorageAccess.GetIfPresentOrThrow(X, Users, x => x.Final.Created_OnBehalfOf_Computed(), x => x.Final.Created.OnBehalfOf.Id);
                StorageAccess.GetIfPresentOrThrow(X, Users, x => x.Final.Created_By_Computed(), x => x.Final.Created.By.Id);
                StorageAccess.GetIfPresentOrThrow(X, Users, x => x.Final.Updated_By_Computed(), x => x.Final.Updated.By.Id);
            }

            Exception? CaughtException = null;

            // An existing document becomes the upload target, so the versions are added to it
            // rather than to the folder.
            if (Document_Id.IsNotBlank())
            {
                WsType = WsType.Document;
                Id = Document_Id;
            }

            var FileName = GetSafeFileName(Input.Final.File.Name);
            var Extension = Input.Final.File.Extension;

            foreach (var X in UploadedOrdered)
            {
                // Each version gets its own scope, whose Feature records the errors of that
                // iteration.
                await using var Scope = X.WithParameters(ContextFactory,
                    GetType().GetFriendlyNameFull()).Create(out var Feature);

                var IterationSuccessful = true;
                CaughtException = null;

                try
                {
                    // Empty content clears IterationSuccessful before throwing, so the catch marks
                    // this version as failed but the loop continues with the next one.
                    if (X.Final.Content.GetContentSize() == 0)
                    {
                        IterationSuccessful = false;
                        throw new InvalidOperationException("The file specified is empty. Aborting.");
                    }

                    var Created_At = X.Final.Created_At_Computed();
                    var Updated_At = X.Final.Updated_At_Computed();

                    // The document's own dates fill missing version dates only when no target
                    // document exists yet.
                    if (!Created_At.HasValue && Document_Id.IsBlank())
                        Created_At = Input.Final.Created_At_Computed();

                    if (!Updated_At.HasValue && Document_Id.IsBlank())
                        Updated_At = Input.Final.Updated_At_Computed();

                    // Each invalid date is first replaced by the other date and is nulled only if
                    // it is still invalid. Example: an invalid Created with a valid Updated copies
                    // Updated into both, while two invalid dates end up null.
                    if (!IsDateValid(Created_At))
                        Created_At = Updated_At;

                    if (!IsDateValid(Updated_At))
                        Updated_At = Created_At;

                    if (!IsDateValid(Created_At))
                        Created_At = null;

                    if (!IsDateValid(Updated_At))
                        Updated_At = null;

                    var Author = StorageAccess.GetIfPresentOrThrow(X, Users, x => x.Final.Created_OnBehalfOf_Computed(), x => x.Final.Created.OnBehalfOf.Id);
                    var Operator_By = StorageAccess.GetIfPresentOrThrow(X, Users, x => x.Final.Created_By_Computed(), x => x.Final.Created.By.Id);
                    var Editor_By = StorageAccess.GetIfPresentOrThrow(X, Users, x => x.Final.Updated_By_Computed(), x => x.Final.Updated.By.Id);

                    // Editor falls back through the version editor, the version author, the
                    // document editor and the document author, in that order.
                    var Command = new AddDocumentCommand
                    {
                        Name = FileName,
                        Extension = Extension,
                        Class = Class,
                        SubClass = SubClass,
                        Created_At = Created_At.ToOptional().NotNullable(),
                        Updated_At = Updated_At.ToOptional().NotNullable(),
                        Author = Author ?? Document_Author,
                        Editor = Editor_By ?? Author ?? Document_Editor ?? Document_Author,
                        Operator = Operator_By ?? Document_Operator,
                        Custom1 = Custom1,
                        Custom2 = Custom2,
                        Allow_Disabled_Fields = true,
                    };

                    var UploadResult = await Context.ApiClient.DocumentFile.UploadAsync(
                        Context.User.Customer_Id, Context.Library.Id,
                        WsType, Id, Command,
                        X.Final.Content.GetStream).DefaultAwait();

                    // The new id and type become the target for the following versions, so later
                    // uploads attach to the document just created or updated.
                    if (UploadResult is not null)
                    {
                        Id = UploadResult.Id;
                        WsType = UploadResult.WsType;

                        Document_Id = Id;

                        if (Result is null)
                        {
                            Result = UploadResult;
                        }

                        SetResultValues(X.Result, UploadResult);

                        X.Action.Group = Context.Action_Group_Success;
                    }
                    else
                    {
                        X.Action.Group = Context.Action_Group_Failure;
                    }
                }
                catch (Exception Ex)
                {
                    Context.Logger.Error(Ex);
                    Feature.Error(Ex);
                    CaughtException = Ex;

                    X.Action.Group = Context.Action_Group_Failure;
                }

                // Any exception other than empty content stops the loop, so no later version is
                // uploaded out of order after a failed one.
                if (IterationSuccessful && CaughtException is not null)
                {
                    break;
                }
            }
        }

        // Nothing uploaded and no earlier result id means the document has no usable version.
        if (Result is null && Input.Result.Id.IsBlank())
            throw new NoVersionsException();

        return Result;
    }
}
