/*
 * Injects migrated document folders into the target system through a cached API client.
 * InjectItemAsync looks up the folder's parent (a contact or a matter) and its document category
 * in earlier injection results. It then finds or creates the folder by path and patches custom
 * timestamps and the category when needed. The action-plan filter keeps only folders whose parent
 * is a matter or a contact, which are the two parent kinds the lookup's result maps cover.
 */
using System.Linq.Expressions;
using System.Text.Json;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Data;
using CYNOVIA.Clio.Http.Data.Driver;
using CYNOVIA.Clio.Http.Data.ExternalProperties;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using CYNOVIA.Clio.Entities.Storage;
using CYNOVIA.Clio.Http;
using CYNOVIA.Clio.Caching.Operations;

namespace UniversalMigrator.Inject.Clio.Agents;

class DocumentFolderAgent : Agent<DocumentFolderPacket, FolderJson, Include_DocumentFolder>
{
    required public ContactSynchronizer ContactSync { protected get; init; }
    required public MatterSynchronizer MatterSync { protected get; init; }
    required public FolderSynchronizer FolderSync { protected get; init; }

    /// <summary>
    /// These maps turn source packet ids into injected target ids, and the parent and category
    /// lookups below read them.
    /// </summary>
    required public Map_Id_To_Result<ContactPacket, long> ContactResults { protected get; init; }
    required public Map_Id_To_Result<MatterPacket, long> MatterResults { protected get; init; }
    required public Map_Id_To_Result<DocumentCategoryPacket, long> DocumentCategoryResults { protected get; init; }

    protected override async Task<FolderJson> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        FolderJson? Result = null;

        // Only a CachedApiClient offers FindOrCreateFolder, so any other client type throws.
        if (ApiClients.DefaultClient is CachedApiClient Client)
        {
            // A blank result id marks a folder not yet injected; folders with a result id skip the
            // lookup and the patching.
            if (Input.Result.Id.IsBlank())
            {
                (long ObjectId, FileSystemEntryParentType ObjectIdType) = GetRootObjectIdType(Input, u => u.Final.Parent.Id, u => u.Final.Parent.Id, Input.Final.Parent.Type, ContactResults, MatterResults);

                var CategoryId = StorageAccess.GetIfPresentOrThrow(Input, DocumentCategoryResults, u => u.Final.DocumentCategory.Id, u => u.Final.DocumentCategory.Id);

                // The folder name is split into segments and made path-safe, so a nested name
                // becomes a chain of folders under the parent object.
                object? OldJson = await Client.FindOrCreateFolder.ByPath(
                    ObjectId, ObjectIdType, Agent<DocumentFolderPacket, FolderJson, Include_DocumentFolder>.SafeFilePath(FolderNames.SplitFolderName(Input.Final.Folder)), null).InvokeAsync();
                if (OldJson is FolderJson json)
                {
                    Result = json;
                    // The expected properties start from the folder's current ones, so
                    // DeltaOperations returns only what the steps below change.
                    ExternalPropertyState Properties_Expected = Result.External_Properties();
                    bool Patch_Needed = false;

                    // Either timestamp forces a patch even when its value already matches, so the
                    // category id is still sent, possibly with an empty property list.
                    if (Input.Final.Created.At.HasValue)
                    {
                        Properties_Expected.SetValue(StandardExternalProperties.Created_At_Custom, Input.Final.Created.At);
                        Patch_Needed = true;
                    }

                    if (Input.Final.Updated.At.HasValue)
                    {
                        Properties_Expected.SetValue(StandardExternalProperties.Updated_At_Custom, Input.Final.Updated.At);
                        Patch_Needed = true;
                    }

                    // A folder with no category gives null here, which never equals the resolved
                    // CategoryId, so it is patched.
                    if (Result.Document_Category?.Id != CategoryId)
                    {
                        Patch_Needed = true;
                    }

                    List<ExternalPropertyRequest> Value_New = Properties_Expected.DeltaOperations();

                    if (Patch_Needed || Value_New.Count > 0)
                    {
                        // A failed patch is ignored, and the method returns the folder JSON as it
                        // was before the patch.
                        try
                        {
                            await Client.Folders.UpdateItem.WithId(Result.Id, new FolderRequest
                            {
                                External_Properties = Value_New,
                                Document_Category_Id = CategoryId,
                            }).InvokeAsync();
                        }
                        catch (Exception E)
                        {
                            E.Ignore();
                        }
                    }
                }

                return Result!;
            }
        }
        else
        {
            throw new NoValidApiClientException();
        }

        return Result!;
    }

    protected override IQueryable<Frame<DocumentFolderPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<DocumentFolderPacket>> DbSet)
    {
        IQueryable<Frame<DocumentFolderPacket>> Result = base.ActionPlanBuilder_ApplyFilter(DbSet);

        // Folders under any other parent type are never selected for injection.
        return Result
            .Where(x => x.Final.Parent.Type == MigrationDbContextTables.MatterPacket || x.Final.Parent.Type == MigrationDbContextTables.ContactPacket);
    }
}
