/*
 * Grants folder access rights on the target system by turning each stored security record into one
 * add-security API call. The filter keeps only access-level records whose parent is a document
 * folder and whose participant is a user or a group. For each record, the three maps translate
 * migrated folder, user and group ids into target ids, so those entities must already have entries
 * there. InjectItemAsync returns the target folder id after the call, or null for a record that
 * already has a result id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.External.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using System.Text.Json;
using System.Collections.Immutable;

namespace UniversalMigrator.Inject.IManageWork.Agents;

class DocumentFolderPermissionAgent : Agent<SecurityPacket, string, Include_DocumentFolderSecurity>
{
    /// <summary>
    /// Lookups from migrated ids to target ids, read through GetOrThrow with the record's parent id
    /// (folders) or participant id (users and groups).
    /// </summary>
    public required Map_Id_To_Result<DocumentFolderPacket, string> DocumentFolders { protected get; init; }
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }
    public required Map_Id_To_Result<UserCategoryPacket, string> Groups { protected get; init; }

    /// <summary>
    /// Only records that pass this filter reach InjectItemAsync, which relies on Permission and
    /// Participant being set and on the participant being a user or a group.
    /// </summary>
    protected override IQueryable<Frame<SecurityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<SecurityPacket>> DbSet)
        => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .WhereParentTypeIn(MigrationDbContextTables.DocumentFolderPacket)
            .Where(x => x.Final.Permission!.Name == Permissions.Access_Level)
            .Where(x => x.Final.Participant!.Type == MigrationDbContextTables.UserPacket || x.Final.Participant!.Type == MigrationDbContextTables.UserCategoryPacket);

    protected override async Task<string?> InjectItemAsync(Frame<SecurityPacket> Input, AgentContext Context)
    {
        // A record with a non-blank result id returns null without calling the API, so a rerun
        // does not add the same grant again.
        if (!Input.Result.Id.IsBlank())
            return null;

        // Only the four permission values map to a level. Any other value stops this item with an
        // error listing the accepted ones.
        // The stored value itself is matched: a switch's constant patterns take a string, not the
        // case-insensitive text that AsText gives.
        AccessLevel AccessLevel = Input.Final.Permission.Value.AsText().Value switch
        {
            WsPermissionValue.Browse => AccessLevel.Browse,
            WsPermissionValue.Read => AccessLevel.Read,
            WsPermissionValue.Edit => AccessLevel.Edit,
            WsPermissionValue.Own => AccessLevel.Own,
            var x => throw StorageAccess.InvalidEnum(Input, x, [WsPermissionValue.Browse, WsPermissionValue.Read, WsPermissionValue.Edit, WsPermissionValue.Own])
        };

        var FolderId = StorageAccess.GetOrThrow(Input, DocumentFolders, x => x.Final.Parent!.Id);

        WsType Type = WsType.Folder;
        var UserId = StorageAccess.N;
        UserOrGroup UserOrGroup = UserOrGroup.None;

        // The filter admits only these two participant types, so one branch always runs and
        // UserOrGroup never stays None.
        if (Input.Final.Participant!.Type == MigrationDbContextTables.UserPacket)
        {
            UserOrGroup = UserOrGroup.User;
            UserId = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant!.Id);
        }
        else if (Input.Final.Participant!.Type == MigrationDbContextTables.UserCategoryPacket)
        {
            UserOrGroup = UserOrGroup.Group;
            UserId = StorageAccess.GetOrThrow(Input, Groups, x => x.Final.Participant!.Id);
        }

        // The command holds a single entry that grants AccessLevel to that user or group on the
        // folder. Type is always Folder here.
        var Result = await Context.ApiClient.Security.AddAsync(
            Context.User.Customer_Id,
            Context.Library.Id,
            FolderId,
            Type,
            new SecurityCommand
            {
                Add = new List<AddSecurityCommand>
                {
                    new AddSecurityCommand
                    {
                        AccessLevel = AccessLevel,
                        Id = UserId,
                        Type = UserOrGroup
                    }
                }.ToImmutableArray()
            }).DefaultAwait();

        // The method returns the target folder id, not the API response.
        return FolderId;
    }
}
