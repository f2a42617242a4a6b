/*
 * Adds document-file access grants on the destination, one grant per stored security entry. The
 * filter keeps only access-level entries whose parent is a document file and whose participant is
 * a user or a user group. For each remaining frame, InjectItemAsync turns the permission text into
 * an access level. It then looks up the document's and the participant's destination ids in the
 * three in-memory maps and sends one add-security command. It returns the document's destination
 * id as its string result.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using UniversalMigrator.Common.IManageWork;
using System.Linq;
using UniversalMigrator.Storage;
using System.Linq.Expressions;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class DocumentFilePermissionAgent
    : Agent<SecurityPacket, string, Include_DocumentFileSecurity> {
    /// <summary>
    /// Destination ids of document files, keyed by the security entry's parent id.
    /// </summary>
    public required InMemory.Map_Id_To_Result<DocumentFilePacket, string> DocumentFiles {
        protected get;
        init;
    }
    public required InMemory.Map_Id_To_Result<UserPacket, string> Users {
        protected get;
        init;
    }
    public required InMemory.Map_Id_To_Result<UserCategoryPacket, string> Groups {
        protected get;
        init;
    }
    /// <summary>
    /// The participant-type condition means frames reaching InjectItemAsync name either a user or a
    /// user group.
    /// </summary>
    protected override IQueryable<Frame<SecurityPacket>> ActionPlanBuilder_ApplyFilter(
        IQueryable<Frame<SecurityPacket>> DbSet) => base.ActionPlanBuilder_ApplyFilter(DbSet)
            .WhereParentTypeIn([MigrationDbContextTables.DocumentFilePacket])
            .Where(x => x.Final.Permission!.Name == Permissions.Access_Level)
            .Where(x =>
                x.Final.Participant!.Type == MigrationDbContextTables.UserPacket ||
                x.Final.Participant!.Type == MigrationDbContextTables.UserCategoryPacket);
    protected override async Task<string> InjectItemAsync(
        Frame<SecurityPacket> Input,
        AgentContext Context) {
        // A non-blank result id means the frame already has a result, so the method returns null
        // without calling the API and the grant is not added twice.
        if (!Input.Result.Id.IsBlank()) {
            return null!;
        }
        // Compares the permission text with four known values in order. For example, text equal to
        // Access_Level_Type.Write yields AccessLevel.Write, while any other text throws through
        // InvalidEnum, which is given the accepted values.
        AccessLevel accessLevel =
            Input.Final.Permission!.Value.AsText().Equals(Access_Level_Type.Read) ? AccessLevel.Read
            : Input.Final.Permission!.Value.AsText().Equals(Access_Level_Type.Write) ? AccessLevel.Write
            : Input.Final.Permission!.Value.AsText().Equals(Access_Level_Type.Full) ? AccessLevel.Full
            : Input.Final.Permission!.Value.AsText().Equals(Access_Level_Type.No_Access) ? AccessLevel.NONE
            : throw StorageAccess.InvalidEnum(
                Input,
                Input.Final.Permission!.Value,
                x => x.Final.Permission!.Value,
                [
                    Access_Level_Type.Read,
                    Access_Level_Type.Write,
                    Access_Level_Type.Full,
                    Access_Level_Type.No_Access,
                ]);
        // The security packet's parent is the document file, so its parent id is the key into
        // DocumentFiles. The value found is used as the workspace argument and as the return
        // value.
        string DestinationId = StorageAccess.GetOrThrow(
            Input,
            DocumentFiles,
            x => ((PolymorphicPacket)x.Final!).Parent!.Id,
            x => ((PolymorphicPacket)x.Final!).Parent!.Id);
        WsType Type = WsType.Document;
        string ParticipantId = "";
        // These defaults would survive only for a participant type outside both branches, which
        // the filter excludes.
        UserOrGroup UserOrGroup = UserOrGroup.Selection_required;
        if (Input.Final.Participant.Type == MigrationDbContextTables.UserPacket) {
            UserOrGroup = UserOrGroup.User;
            ParticipantId = StorageAccess.GetOrThrow(
                Input,
                Users,
                x => x.Final!.Participant!.Id,
                x => x.Final!.Participant!.Id);
        } else if (Input.Final.Participant.Type == MigrationDbContextTables.UserCategoryPacket) {
            UserOrGroup = UserOrGroup.Group;
            ParticipantId = StorageAccess.GetOrThrow(
                Input,
                Groups,
                x => x.Final!.Participant!.Id,
                x => x.Final!.Participant!.Id);
        }

        SecurityCommand Command = new SecurityCommand {
            Add = new List<AddSecurityCommand> {
                new AddSecurityCommand {
                    AccessLevel = accessLevel,
                    Id = ParticipantId,
                    Type = UserOrGroup,
                },
            }.ToImmutableArray(),
        };
        // The response is discarded; the method returns only after the call completes.
        _ = await Context.ApiClient.Security.AddAsync(
            Context.User.Customer_Id,
            libId: Context.Library.Id,
            workspace: DestinationId,
            Type,
            Command).DefaultAwait();
        return DestinationId;
    }
}
