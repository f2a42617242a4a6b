/*
 * Adds a user to a library group at the destination for each category-membership packet whose
 * participant is a user. The injected Users and Groups maps turn the packet's source ids into
 * destination ids. Resolving those ids throws when a user or group has no mapped result.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Storage.Tracking;

namespace UniversalMigrator.Inject.IManageWork.Agents;

internal class UserCategoryParticipatingUserAgent : Agent<UserCategoryParticipatingEntityPacket, string, Include_UserCategoryParticipatingUser>
{
    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    public required Map_Id_To_Result<UserCategoryPacket, string> Groups { protected get; init; }

    protected override IQueryable<Frame<UserCategoryParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<UserCategoryParticipatingEntityPacket>> DbSet) =>
        base.ActionPlanBuilder_ApplyFilter(DbSet).Where(x => x.Final.Participant.Type == MigrationDbContextTables.UserPacket);

    protected override async Task<string?> InjectItemAsync(Frame<UserCategoryParticipatingEntityPacket> Input, AgentContext Context)
    {
        string? Destination = null;
        if (!Input.Result.Id.IsBlank())
            return Destination;

        if (Destination is null)
        {
            var UserCategoryReferenceCode = StorageAccess.GetOrThrow(Input, Groups, x => x.Final.UserCategory.Id);
            var ParticipantReferenceCode = StorageAccess.GetOrThrow(Input, Users, x => x.Final.Participant.Id);

            await Context.ApiClient.LibraryGroupMember.AddAsync(Context.User.Customer_Id, Context.Library.Id, UserCategoryReferenceCode, ParticipantReferenceCode).DefaultAwait();
            // The participant's destination id is recorded as the result; a later run sees it and
            // skips the packet.
            Destination = ParticipantReferenceCode;
        }

        return Destination;
    }
}
