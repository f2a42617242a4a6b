/*
 * Adds matter access-level permissions to the security settings of the matching workspace. The
 * filter keeps only security frames whose parent is a matter, whose permission is the access
 * level, and whose participant is a user or a user category. For each frame, the code turns the
 * permission text into an access level. It then finds the workspace id and participant id through
 * the injected maps, sends one add-security command and stores the workspace id as the result.
 */
using System.Collections.Immutable;
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class MatterPermissionAgent : Agent<SecurityPacket, string, Include_MatterSecurity>
{
    /// <summary>
    /// Maps from earlier injected matters, users and user categories to their results; the parent
    /// and participant lookups below read them.
    /// </summary>
    public required Map_Id_To_Result<MatterPacket, MatterResultId> Matters { protected get; init; }

    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    public required Map_Id_To_Result<UserCategoryPacket, string> Groups { protected get; init; }

    protected override IQueryable<Frame<SecurityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<SecurityPacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet).WhereParentTypeIn([MigrationDbContextTables.MatterPacket]).Where((Frame<SecurityPacket> x) => x.Final.Permission.Name == Permissions.Access_Level).Where((Frame<SecurityPacket> x) => x.Final.Participant.Type == MigrationDbContextTables.UserPacket || x.Final.Participant.Type == MigrationDbContextTables.UserCategoryPacket);
    }

    protected override async Task<string> InjectItemAsync(Frame<SecurityPacket> Input, AgentContext Context)
    {
        // A frame that already holds a result id returns it with no API call.
        if (!Input.Result.Id.IsBlank())
        {
            return Input.Result.Id;
        }
        // Checks the text against four values in turn, e.g. "Read_Only" gives
        // AccessLevel.Read_Only. Any other text goes to InvalidEnum, with the four allowed values,
        // and is thrown.
        AccessLevel value = (!Input.Final.Permission.Value.AsText().Equals(Permissions.Full_Access)) ? ((!Input.Final.Permission.Value.AsText().Equals(Permissions.Read_Only)) ? ((!Input.Final.Permission.Value.AsText().Equals(Permissions.Modify)) ? ((!Input.Final.Permission.Value.AsText().Equals(Permissions.Create)) ? throw base.StorageAccess.InvalidEnum(Input, Input.Final.Permission.Value, (Frame<SecurityPacket> x) => x.Final.Permission.Value, [Permissions.Full_Access, Permissions.Read_Only, Permissions.Modify, Permissions.Create]) : AccessLevel.Create) : AccessLevel.Modify) : AccessLevel.Read_Only) : AccessLevel.Full_Access;
        // Looks up the parent matter's result by its id and takes its workspace id, which is the
        // target of the command.
        string value2 = base.StorageAccess.GetOrThrow(Input, Matters, (Frame<SecurityPacket> x) => x.Final.Parent.Id, (Frame<SecurityPacket> x) => x.Final.Parent.Id).Workspace_Id;
        WsType value3 = WsType.Workspace;
        string value4 = "";
        // These defaults stay only for a participant type the filter already excludes.
        UserOrGroup value5 = UserOrGroup.None;
        if (Input.Final.Participant.Type == MigrationDbContextTables.UserPacket)
        {
            value5 = UserOrGroup.User;
            value4 = base.StorageAccess.GetOrThrow(Input, Users, (Frame<SecurityPacket> x) => x.Final.Participant.Id, (Frame<SecurityPacket> x) => x.Final.Participant.Id);
        }
        else if (Input.Final.Participant.Type == MigrationDbContextTables.UserCategoryPacket)
        {
            value5 = UserOrGroup.Group;
            value4 = base.StorageAccess.GetOrThrow(Input, Groups, (Frame<SecurityPacket> x) => x.Final.Participant.Id, (Frame<SecurityPacket> x) => x.Final.Participant.Id);
        }
        SecurityCommand command = new SecurityCommand
        {
            Add = ImmutableArray.ToImmutableArray(new List<AddSecurityCommand>
            {
                new AddSecurityCommand
                {
                    AccessLevel = value,
                    Id = value4,
                    Type = value5
                }
            })
        };
        await Context.ApiClient.Security.AddAsync(Context.User.Customer_Id, Context.Library.Id, value2, value3, command).DefaultAwait();
        // The workspace id, not a per-entry id, becomes the stored result.
        return value2;
    }
}
